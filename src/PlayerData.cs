/// <summary>
/// A serializable snapshot of the first 2401 levelStars entries. Any index that throws is logged
/// and left at 0.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public int[] stars;

    public PlayerData (CueBall cueball)
    {
        stars = new int[2401];
        for (int i = 0; i < 2401; i++) {
            try{
                stars[i] = cueball.levelStars[i];
            }
            catch(System.Exception e){
                UnityEngine.Debug.Log(e.ToString());
            }
        }
    }
}

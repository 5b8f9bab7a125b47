using UnityEngine;

/// <summary>
/// Holds only inspector references; it has no behaviour of its own.
/// </summary>
public class Mask : MonoBehaviour
{
    public Transform tf;
    public Vector3 vector;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

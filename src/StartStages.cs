using UnityEngine;
using UnityEngine.SceneManagement;

public class StartStages : MonoBehaviour {
    private Vector2 buttonSize;
    private bool withinButton = false;

    public AudioManager audioManager;


    // Start is called before the first frame update
    void Start()
    {
        // Half extents of the sprite in world units, used as the hit box.
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 tapPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Same press-then-release check as the other buttons: a release only acts after a press
        // inside.
        if (Input.GetMouseButtonDown(0)
            && tapPosition.x < transform.position.x + buttonSize.x*1
            && tapPosition.x > transform.position.x - buttonSize.x*1
            && tapPosition.y < transform.position.y + buttonSize.y*1
            && tapPosition.y > transform.position.y - buttonSize.y*1) {

                withinButton = true;
            }
        if (Input.GetMouseButtonUp(0)
            && tapPosition.x < transform.position.x + buttonSize.x*1
            && tapPosition.x > transform.position.x - buttonSize.x*1
            && tapPosition.y < transform.position.y + buttonSize.y*1
            && tapPosition.y > transform.position.y - buttonSize.y*1
           ) {
                if (withinButton) {
                    // The level screen belongs to the campaign: its stage buttons play in
                    // "Campaign" mode.
                    Debug.Log("Starting stages...");
                    audioManager.PlayTic();
                    PlayerPrefs.SetString("Mode", "Campaign");
                    SceneManager.LoadScene("LevelScene");
                } else {
                    withinButton = false;
                }

           }
        // Every release ends the press, so the next click must begin on the button again.
        if (Input.GetMouseButtonUp(0)) {
            withinButton = false;
        }
    }
}

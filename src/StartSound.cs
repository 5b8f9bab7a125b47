/*
 * Turns a sprite into a sound toggle button: a left click counts only when both the press and the
 * release land inside the sprite's bounds. Then the stored "Sound" preference flips between "On"
 * and "Off", and the "soundon" object's sprite is swapped to match. withinButton carries the press
 * from its frame to the release in a later frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartSound : MonoBehaviour {
    private Vector2 buttonSize;
    private bool withinButton = false;

    public AudioManager audioManager;
    public Sprite soundOn;
    public Sprite soundOff;


    // Start is called before the first frame update
    void Start()
    {
        // Extents are half the bounds size, so center plus or minus one extent covers exactly the
        // sprite; e.g. a 2-unit-wide sprite at x 0 accepts taps strictly between -1 and 1.
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 tapPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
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
                    Debug.Log("Toggling sound...");
                    audioManager.PlayTic();
                    // Any stored value other than "On", including a missing key, switches sound
                    // on.
                    if(PlayerPrefs.GetString("Sound") == "On") {
                        PlayerPrefs.SetString("Sound", "Off");
                        // The object is looked up by name on each toggle, so one named "soundon"
                        // must exist in the scene.
                        GameObject.Find("soundon").GetComponent<SpriteRenderer>().sprite = soundOff;
                    } else {
                        PlayerPrefs.SetString("Sound", "On");
                        GameObject.Find("soundon").GetComponent<SpriteRenderer>().sprite = soundOn;
                        audioManager.PlayTic();
                    }
                    
                    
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

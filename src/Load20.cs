using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Load20 : MonoBehaviour
{

    /// <summary>
    /// Half-width and half-height of the sprite, read once in Start, so the click area is the
    /// sprite's centre plus or minus these values.
    /// </summary>
    Vector2 buttonSize;
    bool withinButton;
    public AudioManager audioManager;
    // Start is called before the first frame update
    void Start()
    {
        //button size
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButtonDown(0) && mousePos.x < (this.transform.position.x+(buttonSize.x*1f))
        && mousePos.x > (this.transform.position.x-(buttonSize.x*1f)) 
        && mousePos.y < (this.transform.position.y+(buttonSize.y*1f))
        && mousePos.y > (this.transform.position.y-(buttonSize.y*1f))) {

            // A click counts only when the press and the release both land inside the button.
            withinButton = true;
        }

        if (Input.GetMouseButtonUp(0)
         && mousePos.x < (this.transform.position.x+(buttonSize.x*1f))
        && mousePos.x > (this.transform.position.x-(buttonSize.x*1f)) 
        && mousePos.y < (this.transform.position.y+(buttonSize.y*1f))
        && mousePos.y > (this.transform.position.y-(buttonSize.y*1f))
        ) {
            if (withinButton) {

                int lastPlayedLevel = PlayerPrefs.GetInt("LastLevel");
                // A missing key reads as 0, so with no level above 1900 the click does nothing.
                // From 1901 to 2000 the level resumes (1950 stays 1950); above 2000 it restarts at
                // 1901.
                if (lastPlayedLevel > 1900) {
                    //sound
                    audioManager.PlayTic();
                    //level is campaign level
                    if (lastPlayedLevel <= 2000) {
                        PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
                    }
                    //level is generated level
                    if (lastPlayedLevel > 2000) {
                        //go to first level it the next one is generated
                        PlayerPrefs.SetInt("PlayLevel", 1901);
                    }
                    //set mode to campaign
                    PlayerPrefs.SetString("Mode", "Campaign");
                    SceneManager.LoadScene("GameScene");
                }
            }
            else {
                withinButton = false;
            }
        }
        // Every release ends the press, so the next click must begin on the button again.
        if (Input.GetMouseButtonUp(0)) {
            withinButton = false;
        }
       
    }
}

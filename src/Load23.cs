/*
 * Loads GameScene in campaign mode when a click is pressed and released on this sprite. The press
 * sets withinButton, and only a release with it set acts, provided LastLevel is above 2200; the
 * chosen level goes to PlayLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load23 : MonoBehaviour
{
    Vector2 buttonSize;
	bool withinButton = false;
	public AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        // Half-extents are read once at Start, and the hit box is the position plus or minus these
        // values.
        buttonSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
		Vector2 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (Input.GetMouseButtonDown(0)) {
			if (mousePosition.x < (transform.position.x + (buttonSize.x*1))	&& mousePosition.x > (transform.position.x - (buttonSize.x*1))) {
				if (mousePosition.y < (transform.position.y + (buttonSize.y*1))	&& mousePosition.y > (transform.position.y - (buttonSize.y*1))) {
					withinButton = true;
				}
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			if (mousePosition.x < (transform.position.x + (buttonSize.x*1))	&& mousePosition.x > (transform.position.x - (buttonSize.x*1))) {
				if (mousePosition.y < (transform.position.y + (buttonSize.y*1))	&& mousePosition.y > (transform.position.y - (buttonSize.y*1))) {
					if (withinButton) {
						int level = PlayerPrefs.GetInt ("LastLevel");
						// Example: LastLevel 2250 plays 2250, and 2350 falls back to 2201. A value
						// of 2200 or below, including an absent key that reads as 0, does nothing
						// and plays no sound.
						if (level > 2200) {
							audioManager.PlayTic ();
							if (level <= 2300) {
								PlayerPrefs.SetInt ("PlayLevel", PlayerPrefs.GetInt ("LastLevel"));
							}
							if (level > 2300) {
								PlayerPrefs.SetInt ("PlayLevel", 2201);
							}
							PlayerPrefs.SetString ("Mode", "Campaign");
							SceneManager.LoadScene ("GameScene");
						}
					} else {
						withinButton = false;
					}

				}
			}
			// Every release ends the press, so the next click must begin on the button again.
			withinButton = false;
		}
    }
}

/*
 * Loads GameScene in campaign mode when a click both starts and ends on this sprite, provided
 * LastLevel is above 2300. The press sets withinButton, and only a release with the flag set
 * writes PlayLevel and Mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load24 : MonoBehaviour
{
    Vector2 buttonSize;
	bool withinButton = false;
	public AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        // Half-extents come from the sprite bounds and are read once in Start.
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
						if (level > 2300) {
							audioManager.PlayTic ();
							// A LastLevel from 2301 to 2400 is copied to PlayLevel, and a higher
							// value leaves this step without effect.
							if (level <= 2400) {
								PlayerPrefs.SetInt ("PlayLevel", PlayerPrefs.GetInt ("LastLevel"));
							}
							// When GameComplete is YES, this overwrites the copy above, so a
							// LastLevel of 2350 still plays 2301.
							if(PlayerPrefs.GetString("GameComplete") == "YES"){
								PlayerPrefs.SetInt ("PlayLevel", 2301);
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

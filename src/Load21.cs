/*
 * Loads GameScene in campaign mode when a click both starts and ends inside this sprite's bounds.
 * The press sets withinButton, and a release with the flag still set writes a level to PlayLevel,
 * but only when LastLevel is above 2000.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load21 : MonoBehaviour
{
    Vector2 buttonSize;
	bool withinButton = false;
	public AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        // Half-extents are read once at Start, so the hit box is the position plus or minus these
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
						// Example: LastLevel 2057 plays 2057, and 2150 falls back to 2001. A value
						// of 2000 or below, including an absent key that reads as 0, does nothing,
						// not even the tic sound.
						if (level > 2000) {
							audioManager.PlayTic ();
							if (level <= 2100) {
								PlayerPrefs.SetInt ("PlayLevel", PlayerPrefs.GetInt ("LastLevel"));
							}
							if (level > 2100) {
								PlayerPrefs.SetInt ("PlayLevel", 2001);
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

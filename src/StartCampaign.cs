using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main campaign button; it resumes at LastLevel without chapter bounds.
/// </summary>
public class StartCampaign : MonoBehaviour
{
    Vector2 buttonSize;
	bool withinButton = false;
	public AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        buttonSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
		Vector2 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Press and release must both fall inside the sprite's half-extents for the click to
		// count.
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
						print("Starting campaign...");
						audioManager.PlayTic();
						PlayerPrefs.SetString("Mode","Campaign");
						// With no save this uses LastLevel's default of 0.
						PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
						SceneManager.LoadScene("GameScene");
					}
					else{
						withinButton = false;
					}
					
				}
			}
			// Every release ends the press, so the next click must begin on the button again.
			withinButton = false;
		}
    }
}

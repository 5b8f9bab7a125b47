/*
 * Acts as the start button for levels 1 to 100. A click that starts and ends inside the sprite's
 * bounds, while LastLevel is above 0, plays a tick, stores PlayLevel and the campaign mode in
 * PlayerPrefs, and loads GameScene. withinButton carries the press across frames between
 * mouse-down and mouse-up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load01 : MonoBehaviour
{
	Vector2 buttonSize;

	bool withinButton;

	public AudioManager audioManager;

	void Start()
	{
		// extents is half the sprite's world size, so the hit box reaches that far on each side of
		// transform.position.
		buttonSize = GetComponent<SpriteRenderer>().bounds.extents;	
	}

	void Update()
	{
		Vector2 location = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		// Only a press inside the box arms the button, and the strict comparisons leave out the
		// exact edges.
		if(Input.GetMouseButtonDown(0) &&
		   location.x < transform.position.x + buttonSize.x * 1 &&
		   location.x > transform.position.x - buttonSize.x * 1 &&
		   location.y < transform.position.y + buttonSize.y * 1 &&
		   location.y > transform.position.y - buttonSize.y * 1)
		{
			withinButton = true;
		}

		if(Input.GetMouseButtonUp(0) &&
		   location.x < transform.position.x + buttonSize.x * 1 &&
		   location.x > transform.position.x - buttonSize.x * 1 &&
		   location.y < transform.position.y + buttonSize.y * 1 &&
		   location.y > transform.position.y - buttonSize.y * 1)
		{
			if(withinButton)
			{
				int level = PlayerPrefs.GetInt("LastLevel");

				// With no saved progress, LastLevel is 0 and the click does nothing.
				if(level > 0)
				{
					audioManager.PlayTic();

					// Resumes at LastLevel while it lies in this block. Once the player is past
					// level 100, the block replays from level 1.
					if(level <= 100)
					{
						PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
					}

					if(level > 100)
					{
						PlayerPrefs.SetInt("PlayLevel", 1);
					}

					PlayerPrefs.SetString("Mode", "Campaign");
					SceneManager.LoadScene("GameScene", LoadSceneMode.Single);
				}
			}
			else
			{
				withinButton = false;
			}
		}

		// Every release ends the press, so the next click must begin on the button again.
		if(Input.GetMouseButtonUp(0))
		{
			withinButton = false;
		}
	}
}

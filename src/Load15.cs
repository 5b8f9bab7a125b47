using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage 15 button. It uses the same press-and-release rule as the stage 1 button.
/// </summary>
public class Load15 : MonoBehaviour
{
	Vector2 buttonSize;

	bool withinButton;

	public AudioManager audioManager;

	void Start()
	{
		buttonSize = GetComponent<SpriteRenderer>().bounds.extents;	
	}

	void Update()
	{
		Vector2 location = Camera.main.ScreenToWorldPoint(Input.mousePosition);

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

				// Acts only once stage 15 is unlocked, meaning LastLevel is above 1400. This matches
				// the unlock rule in Levels.
				if(level > 1400)
				{
					audioManager.PlayTic();

					// Inside stage 15, play resumes at the last level reached. Past stage 15, replay
					// starts at level 1401, the stage's first level.
					if(level <= 1500)
					{
						PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
					}

					if(level > 1500)
					{
						PlayerPrefs.SetInt("PlayLevel", 1401);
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

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage 17 button. It uses the same press-and-release rule as the stage 1 button.
/// </summary>
public class Load17 : MonoBehaviour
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

				// Acts only once stage 17 is unlocked, meaning LastLevel is above 1600. This matches
				// the unlock rule in Levels.
				if(level > 1600)
				{
					audioManager.PlayTic();

					// Inside stage 17, play resumes at the last level reached. Past stage 17, replay
					// starts at level 1601, the stage's first level.
					if(level <= 1700)
					{
						PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
					}

					if(level > 1700)
					{
						PlayerPrefs.SetInt("PlayLevel", 1601);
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

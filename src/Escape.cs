/*
 * Loads StartScene whenever the Escape key is pressed, checked every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Escape : MonoBehaviour 
{
	void Start()
	{
		
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("StartScene");
		}
	}

}

/*
 * Gives scripts one method per sound, so callers never check the sound setting themselves. Each
 * method hands its source to Play.
 */
using UnityEngine;

/// <summary>
/// The game's sounds, one AudioSource each. Nothing plays unless PlayerPrefs "Sound" is "On".
/// </summary>
public class AudioManager : MonoBehaviour
{
	public AudioSource tic;
	public AudioSource cueHit;
	public AudioSource ballsHit;
	public AudioSource failSound;
	public AudioSource simpleWin;
	public AudioSource bonusWin;
	public AudioSource extraBonusWin;
	public AudioSource endOfGame;

	public void PlayTic()
	{
		Play(tic);
	}

	public void PlayCueHit()
	{
		Play(cueHit);
	}

	public void PlayBallsHit()
	{
		Play(ballsHit);
	}

	public void PlayFailSound()
	{
		Play(failSound);
	}

	public void PlaySimpleWin()
	{
		Play(simpleWin);
	}

	public void PlayBonusWin()
	{
		Play(bonusWin);
	}

	public void PlayExtraBonusWin()
	{
		Play(extraBonusWin);
	}

	public void PlayEndOfGame()
	{
		Play(endOfGame);
	}

	void Play(AudioSource sound)
	{
		// Read on every call, so a changed setting applies at once; a missing key reads as empty
		// and keeps sound off.
		if (PlayerPrefs.GetString("Sound") == "On")
		{
			sound.Play();
		}
	}
}

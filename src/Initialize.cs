using UnityEngine;

public class Initialize : MonoBehaviour
{
    public Sprite soundOn;
    public Sprite soundOff;

    void Start()
    {
        // Defaults must exist before the sound check below, so a first launch shows the sound-on
        // icon.
        LoadPrefs();

        // The comparison is exact and case-sensitive; any value other than "On" shows the off
        // icon.
        if (PlayerPrefs.GetString("Sound") == "On")
            GameObject.Find("soundon").GetComponent<SpriteRenderer>().sprite = soundOn;
        else GameObject.Find("soundon").GetComponent<SpriteRenderer>().sprite = soundOff;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The Escape key code also reports the Android back button.
            Application.Quit();
        }
    }


    /*
    preferences::
        Sound default Sound is "On"
        Mode default Mode is "Campaign"
        HighScore ( Store the value of HighScore ) default value is 0
        PlayLevel default value is 1
        LastLevel default LastLevel is 1
        GameComplete default value is "NO"
    */

    void LoadPrefs()
    {
        // Each key is written only when absent, so existing saved progress is kept.
        if (PlayerPrefs.HasKey("Sound") == false)
        {
            PlayerPrefs.SetString("Sound", "On");
        }

        if (PlayerPrefs.HasKey("Mode") == false)
        {
            PlayerPrefs.SetString("Mode", "Campaign");
        }

        if (PlayerPrefs.HasKey("HighScore") == false)
        {
            PlayerPrefs.SetInt("HighScore", 0);
        }

        if (PlayerPrefs.HasKey("PlayLevel") == false)
        {
            PlayerPrefs.SetInt("PlayLevel", 1);
        }

        if (PlayerPrefs.HasKey("LastLevel") == false)
        {
            PlayerPrefs.SetInt("LastLevel", 1);
        }

        if(PlayerPrefs.HasKey("GameComplete") == false)
        {
            PlayerPrefs.SetString("GameComplete", "NO");
        }
    }
}

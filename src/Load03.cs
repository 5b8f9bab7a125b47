/*
 * Makes this sprite act as a button: a left press and a left release both inside its bounds start
 * the campaign at a level read from PlayerPrefs. withinButton remembers that the press began
 * inside, and every release clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load03 : MonoBehaviour
{
    /// <summary>
    /// Half-width and half-height of the sprite in world units, so the hit box spans the position
    /// plus or minus these.
    /// </summary>
    private Vector2 buttonSize;
    private bool withinButton;
    public AudioManager audioManager;
    // Use this for initialization
    void Start()
    {
        buttonSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            // The comparisons are strict, so a point exactly on the edge counts as outside.
            if (clickPosition.x < this.transform.position.x + buttonSize.x * 1.00f
                && clickPosition.x > this.transform.position.x - buttonSize.x * 1.00f
                && clickPosition.y < this.transform.position.y + buttonSize.y * 1.00f
                && clickPosition.y > this.transform.position.y - buttonSize.y * 1.00f)
            {
                withinButton = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (clickPosition.x < this.transform.position.x + buttonSize.x * 1.00f
                && clickPosition.x > this.transform.position.x - buttonSize.x * 1.00f
                && clickPosition.y < this.transform.position.y + buttonSize.y * 1.00f
                && clickPosition.y > this.transform.position.y - buttonSize.y * 1.00f)
            {
                if (withinButton)
                {
                    // A missing key reads as 0, so nothing starts. For example, 250 plays level
                    // 250, 320 plays level 201, and 200 or lower only ends the press.
                    int level = PlayerPrefs.GetInt("LastLevel");
                    if(level > 200)
                    {
                        audioManager.PlayTic();
                        if (level <= 300)
                            PlayerPrefs.SetInt("PlayLevel", PlayerPrefs.GetInt("LastLevel"));
                        if (level > 300)
                            PlayerPrefs.SetInt("PlayLevel", 201);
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
            withinButton = false;
        }
    }
}

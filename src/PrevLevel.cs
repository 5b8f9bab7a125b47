/*
 * Asks the CueBall to go back a level when a click is pressed and released inside this sprite's
 * enlarged hit box. The press sets withinButton, and each release clears it after any action, so a
 * drag that starts elsewhere and ends here does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrevLevel : MonoBehaviour
{

    Vector2 buttonSize;
    bool withinButton = false;
    public AudioManager audioManager;
    public CueBall cueBall;

    // Start is called before the first frame update
    void Start()
    {
        buttonSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            // The hit box reaches twice the half-extents each way. For example, a y-extent of 0.25
            // accepts presses within 0.5 units of centre vertically.
            if (mousePosition.x < (transform.position.x + (buttonSize.x * 2)) && mousePosition.x > (transform.position.x - (buttonSize.x * 2)))
            {
                if (mousePosition.y < (transform.position.y + (buttonSize.y * 2)) && mousePosition.y > (transform.position.y - (buttonSize.y * 2)))
                {
                    withinButton = true;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (mousePosition.x < (transform.position.x + (buttonSize.x * 2)) && mousePosition.x > (transform.position.x - (buttonSize.x * 2)))
            {
                if (mousePosition.y < (transform.position.y + (buttonSize.y * 2)) && mousePosition.y > (transform.position.y - (buttonSize.y * 2)))
                {
                    if (withinButton)
                    {
                        print("Previous level...");
                        // This runs on the release frame, once per completed click.
                        cueBall.GoToPreviousLevel();
                    }
                    else
                    {
                        withinButton = false;
                    }
                }
            }
            // Every release ends the press, so the next click must begin on the button again.
            withinButton = false;
        }
    }
}

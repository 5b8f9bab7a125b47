/*
 * Pins a button to the right screen edge and quits the application when a click is pressed and
 * released within twice the sprite's extents. The quit waits a second in a coroutine so the tic
 * sound can play first.
 */
using UnityEngine;
using System.Collections;

public class ToRightCorner : MonoBehaviour {
    private Vector2 buttonSize;
    private bool withinButton = false;

    public AudioManager audioManager;
    

    // Start is called before the first frame update
    
    void Start()
    {
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
        Vector3 topRight = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 topRightWorldPoint = Camera.main.ScreenToWorldPoint(topRight);
        Vector3 newPosition = transform.position;
        // Subtracting one and a half extents keeps the whole sprite on screen with a
        // quarter-extent margin; e.g. right edge at x 5 and extent 0.5 gives a center of 5 - 0.5 -
        // 0.25 = 4.25.
        newPosition.x = topRightWorldPoint.x - buttonSize.x - buttonSize.x/2;
        transform.position = newPosition;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 tapPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0)
            && tapPosition.x < transform.position.x + buttonSize.x*2
            && tapPosition.x > transform.position.x - buttonSize.x*2
            && tapPosition.y < transform.position.y + buttonSize.y*2
            && tapPosition.y > transform.position.y - buttonSize.y*2) {

                withinButton = true;
            }
        if (Input.GetMouseButtonUp(0)
            && tapPosition.x < transform.position.x + buttonSize.x*2
            && tapPosition.x > transform.position.x - buttonSize.x*2
            && tapPosition.y < transform.position.y + buttonSize.y*2
            && tapPosition.y > transform.position.y - buttonSize.y*2
           ) {
                if (withinButton) {
                    Debug.Log("Quitting application");
                    audioManager.PlayTic();
                    StartCoroutine(waitForSound());
                    
                } else {
                    withinButton = false;
                }

           }
        // Every release ends the press, so the next click must begin on the button again.
        if (Input.GetMouseButtonUp(0)) {
            withinButton = false;
        }
    }

    IEnumerator waitForSound() {        
        // WaitForSeconds counts scaled time, so a time scale of zero would hold the quit back;
        // Application.Quit does nothing inside the editor.
        yield return new WaitForSeconds(1);
        Application.Quit();
    }
}

/*
 * Pins a button to the left screen edge on start, and plays the tic sound and loads StartScene
 * when a click is pressed and released over it. The hit area reaches twice the sprite's extents
 * from its center, so taps up to one full sprite width or height away from the center still count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ToLeftCorner : MonoBehaviour {
    private Vector2 buttonSize;
    private bool withinButton = false;

    public AudioManager audioManager;
    

    // Start is called before the first frame update
    
    void Start()
    {
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
        // Screen point (0, Screen.height) is the top-left corner; only its world x is used, so the
        // button keeps its own y.
        Vector3 topLeft = new Vector3(0.0f, Screen.height, 0.0f);
        Vector3 topLeftWorldPoint = Camera.main.ScreenToWorldPoint(topLeft);
        Vector3 newPosition = transform.position;
        // Example: left edge at world x -5 with extent 0.5 gives a center of -5 + 0.5 + 0.25 =
        // -4.25, leaving a quarter-extent gap at the edge.
        newPosition.x = topLeftWorldPoint.x + buttonSize.x + buttonSize.x/2;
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
                    Debug.Log("Going to Start Scene...");
                    audioManager.PlayTic();
                    SceneManager.LoadScene("StartScene");
                } else {
                    withinButton = false;
                }

           }
        // Every release ends the press, so the next click must begin on the button again.
        if (Input.GetMouseButtonUp(0)) {
            withinButton = false;
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class StartPractice : MonoBehaviour {
    private Vector2 buttonSize;
    private bool withinButton = false;

    public AudioManager audioManager;


    // Start is called before the first frame update
    void Start()
    {
        // Extents are half the sprite's world size, so the hit test below spans the full sprite
        // around its pivot.
        buttonSize = gameObject.GetComponent<SpriteRenderer>().bounds.extents;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 tapPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Press and release must both land inside the sprite; withinButton remembers a press that
        // began here.
        if (Input.GetMouseButtonDown(0)
            && tapPosition.x < transform.position.x + buttonSize.x*1
            && tapPosition.x > transform.position.x - buttonSize.x*1
            && tapPosition.y < transform.position.y + buttonSize.y*1
            && tapPosition.y > transform.position.y - buttonSize.y*1) {

                withinButton = true;
            }
        if (Input.GetMouseButtonUp(0)
            && tapPosition.x < transform.position.x + buttonSize.x*1
            && tapPosition.x > transform.position.x - buttonSize.x*1
            && tapPosition.y < transform.position.y + buttonSize.y*1
            && tapPosition.y > transform.position.y - buttonSize.y*1
           ) {
                // A release inside after a press elsewhere does nothing.
                if (withinButton) {
                    Debug.Log("Starting practice...");
                    audioManager.PlayTic();
                    // The scene that loads next can read this PlayerPrefs key to learn the
                    // selected mode.
                    PlayerPrefs.SetString("Mode", "Practice");
                    SceneManager.LoadScene("GameScene");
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

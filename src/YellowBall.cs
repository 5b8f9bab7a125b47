using UnityEngine;

public class YellowBall : MonoBehaviour {
    private Rigidbody2D rb2d;

    /// <summary>
    /// Static, so other scripts read it without a reference; with several balls the last one
    /// updated wins.
    /// </summary>
    public static float velocity;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Speed in world units per second, refreshed each physics step.
        velocity = rb2d.velocity.magnitude;
    }
}

/*
 * Publishes this ball's speed to the static velocity every physics step, and plays the balls-hit
 * sound on contact with the object named ballyellow.
 */
using UnityEngine;

public class RedBall : MonoBehaviour
{
    Rigidbody2D rb2d;
    public static float velocity;
    public AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

    }

    void FixedUpdate()
    {
        // The field is static, so every RedBall writes the same value.
        velocity = rb2d.velocity.magnitude;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "ballyellow")
        {
            audioManager.PlayBallsHit();
        }
    }
}

using UnityEngine;

/// <summary>
/// Pulls the object back inside the right screen edge at startup; other edges are not checked.
/// </summary>
public class ShootWithinScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Vector3 ballSize = GetComponent<SpriteRenderer>().bounds.extents;
        Vector3 topLeft = new Vector3(0, Screen.height, 0);
        Vector3 topRight = new Vector3(Screen.width, Screen.height, 0);
        Vector3 bottomLeft = new Vector3(0, 0, 0);
        Vector3 bottomRight = new Vector3(Screen.width, 0, 0);

        Vector3 topLeftWorld = Camera.main.ScreenToWorldPoint(topLeft);
        Vector3 topRightWorld = Camera.main.ScreenToWorldPoint(topRight);
        Vector3 bottomLeftWorld = Camera.main.ScreenToWorldPoint(bottomLeft);
        Vector3 bottomRightWorld = Camera.main.ScreenToWorldPoint(bottomRight);

        // Moves only if the right edge overflows, placing the right edge half a half-width inside
        // the screen.
        if (transform.position.x + ballSize.x > topRightWorld.x)
        {
            Vector3 newPosition = transform.position;
            newPosition.x = topRightWorld.x - ballSize.x - ballSize.x / 2;
            transform.position = newPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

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
        Vector3 topRight = new Vector3(Screen.width, Screen.height, 0);

        Vector3 topRightWorld = Camera.main.ScreenToWorldPoint(topRight);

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

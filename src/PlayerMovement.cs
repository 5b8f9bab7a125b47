/*
 * Lets the player drag this sprite with the mouse, checked each physics step. Whether a drag may
 * happen is decided once, on the first step the button is seen held, by testing whether the
 * pointer lies within the sprite's extents. Until release, canMove then makes the sprite follow
 * the pointer.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveHorizontal = 0;
    Vector2 playerSize;
    bool wasJustClicked = true;
    bool canMove = false;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        playerSize = GetComponent<SpriteRenderer>().bounds.extents;
    }

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (wasJustClicked)
            {
                wasJustClicked = false;
                // Together, the two halves of each test cover position minus extent to position
                // plus extent, with the centre included.
                if (mousePosition.x >= transform.position.x && mousePosition.x < transform.position.x + playerSize.x || mousePosition.x <= transform.position.x && mousePosition.x > transform.position.x - playerSize.x)
                {
                    if (mousePosition.y >= transform.position.y && mousePosition.y < transform.position.y + playerSize.y || mousePosition.y <= transform.position.y && mousePosition.y > transform.position.y - playerSize.y)
                    {
                        canMove = true;
                    }
                    else
                    {
                        canMove = false;
                    }
                }
                else
                {
                    canMove = false;
                }
            }
            if (canMove)
            {
                // The Vector2 pointer becomes a Vector3 with z set to 0.
                transform.position = mousePosition;
            }
        }
        else
        {
            wasJustClicked = true;
        }
    }
}

using UnityEngine;

/// <summary>
/// Pull-back power control: drag the cue downward, then release or drag sideways to shoot.
/// </summary>
public class ShooterCue : MonoBehaviour
{
    public float moveHorizontal = 0;
    Vector2 shooterSize;
    bool hitMode = false;
    float maxY, minY;
    float perCentForce;
    // Start is called before the first frame update
    void Start()
    {
        shooterSize = GetComponent<SpriteRenderer>().bounds.extents;
        // maxY and minY are set once from the starting pose and span one full sprite height.
        maxY = transform.position.y + shooterSize.y;
        minY = transform.position.y - shooterSize.y;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Grabbing is ignored while balls are still moving.
        if (Input.GetMouseButtonDown(0) && CueBall.ballsStatic)
        {
            if (mousePosition.x < (transform.position.x + (shooterSize.x * 3)) && mousePosition.x > (transform.position.x - (shooterSize.x * 3)))
            {
                // The grab box is asymmetric: two half-heights above the centre and one below.
                if (mousePosition.y < (transform.position.y + (shooterSize.y * 2)) && mousePosition.y > (transform.position.y - (shooterSize.y * 1)))
                {
                    print("Trying to move");
                    hitMode = true;
                }
            }
        }
        // Dragging more than four half-widths sideways fires the shot immediately, as if released.
        if (mousePosition.x > (transform.position.x + (shooterSize.x * 4)) || mousePosition.x < (transform.position.x - (shooterSize.x * 4)))
        {
            if (hitMode) // if stretch is very high, toggle the hitMode back to false and hit the ball
            {
                hitMode = false;
                Vector3 resetPosition = transform.position;
                // maxY - half-height returns the cue to its starting centre.
                resetPosition.y = maxY - shooterSize.y;
                transform.position = resetPosition;
                // Power grows as the mouse goes lower. For example, with minY=0 and maxY=2, a
                // mouse y of 0.5 gives 1-0.25 = 0.75, or force 15.
                perCentForce = 1 - ((mousePosition.y - minY) / (maxY - minY));
                if (perCentForce > 1)
                {
                    perCentForce = 1;
                }
                if (perCentForce < 0)
                {
                    perCentForce = 0;
                }
                print(perCentForce.ToString());
                // Shooting with the aim line hidden makes the shot use a random angle.
                if (!Cue.cueLineVisible)
                {
                    CueBall.useRandomAngle = true;
                }
                else
                {
                    CueBall.useRandomAngle = false;
                }
                Cue.cueLineVisible = false;
                CueBall.force = perCentForce * (20f);// Force can only have a maximum value of 20
                // Pulls of 2% or less set the force but do not fire, so a plain tap does not
                // shoot.
                if (perCentForce > 0.02f)
                {
                    CueBall.shootball = true; // Only declare shootball if a minimum amount of force exists
                }
            }
        }
        if (hitMode)// Move the stretchable hole indicator
        {
            Vector3 resetPosition = transform.position;
            resetPosition.y = mousePosition.y - shooterSize.y;
            // The cue follows the mouse only below maxY, so it cannot be pushed above its rest
            // position.
            if (mousePosition.y < maxY)
            {
                transform.position = resetPosition;
            }
        }
        if (Input.GetMouseButtonUp(0) && hitMode) // if the player lets go, toggle the hitMode back to false
        {
            Vector3 resetPosition = transform.position;
            resetPosition.y = maxY - shooterSize.y;
            transform.position = resetPosition;    
            hitMode = false;
            // This repeats the sideways-release calculation above, so both paths shoot with the
            // same power.
            perCentForce = 1 - ((mousePosition.y - minY) / (maxY - minY));
            if (perCentForce > 1)
            {
                perCentForce = 1;
            }
            if (perCentForce < 0)
            {
                perCentForce = 0;
            }
            if (!Cue.cueLineVisible)
            {
                CueBall.useRandomAngle = true;
            }
            else
            {
                CueBall.useRandomAngle = false;
            }
            Cue.cueLineVisible = false;
            CueBall.force = perCentForce * (20f);// Force can only have a maximum value of 20
            if (perCentForce > 0.02f)
            {
                CueBall.shootball = true; // Only declare shootball if a minimum amount of force exists
            }
        }
    }
}

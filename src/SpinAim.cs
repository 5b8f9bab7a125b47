/*
 * Sets cue-ball spin from a drag. A press on this button shows the fademask overlay and, on a
 * fresh session, zeroes the spin. While the button is held, the pointer's offset from the world
 * origin gives a direction and a 0–1 strength, written to cueBall.spinAngle and spinLevel. Release
 * hides the overlay and moves smallCross so it shows that spin on the button.
 */
using UnityEngine;

public class SpinAim : MonoBehaviour
{
	Vector2 buttonSize, ballSize;
	bool spinAimMode = false;
	public GameObject cross, aimBall, smallCross; // aimBall has the appropriate 2d circular collider and cross will be applied spin when clicked
	public CueBall cueBall;
	float spinAngle, spinValue;

	void Awake() {		
	}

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
            if (mousePosition.x < (transform.position.x + (buttonSize.x * 1.1)) && mousePosition.x > (transform.position.x - (buttonSize.x * 1.1)))
            {
                if (mousePosition.y < (transform.position.y + (buttonSize.y * 1.0)) && mousePosition.y > (transform.position.y - (buttonSize.y * 1.0)))
                {
                    // On every fresh press, the objects are found by name under
                    // ballwhitespin/fademask.
                    if(spinAimMode == false){	
						GameObject.Find("ballwhitespin").transform.Find("fademask").gameObject.SetActive(true);
						cross = GameObject.Find("ballwhitespin").transform.Find("fademask").transform.Find("smallcrossaim").gameObject;
						aimBall = GameObject.Find("ballwhitespin").transform.Find("fademask").transform.Find("ballbigwhite").gameObject;
						ballSize = aimBall.GetComponent<SpriteRenderer>().bounds.extents;
						cross.transform.position = Vector3.zero;
						Vector3 resetSmallCross = new Vector3(transform.position.x,	transform.position.y, 0);
						smallCross.transform.position = resetSmallCross;
						spinAngle = 0;
						spinValue = 0;
						cueBall.spinAngle = -spinAngle;
						cueBall.spinLevel = spinValue;
					}
					spinAimMode = true;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
			if(spinAimMode){
				GameObject.Find("ballwhitespin").transform.Find("fademask").gameObject.SetActive(false);
			}
			// Offsets smallCross along the pointer's direction by spinValue times 0.9 of the
			// button's half-extents. A spinAngle of 0 with a spinValue of 1 puts it 0.9·extent.y
			// above centre.
			Vector3 resetSmallCross = new Vector3(transform.position.x - (0.9f*buttonSize.x*spinValue*Mathf.Cos((spinAngle-90)*Mathf.PI/180)), transform.position.y - (0.9f*buttonSize.y*spinValue*Mathf.Sin((spinAngle-90)*Mathf.PI/180)), 0);
			smallCross.transform.position = resetSmallCross;
            spinAimMode = false;
        }
        if (spinAimMode)
        {
			// Inside 0.9 of the aim ball's x-extent, the cross follows the pointer and spinValue
			// is the distance over that radius. For example, a radius of 0.9 with the pointer at
			// (0, 0.45) gives a spinValue of 0.5 and a spinAngle of 0.
			if(Mathf.Sqrt(Mathf.Pow(mousePosition.x,2) + Mathf.Pow(mousePosition.y,2)) < ballSize.x*0.9){
				Vector3 tempVector = new Vector3(mousePosition.x, mousePosition.y, 0);
            	cross.transform.position = tempVector;
				
				// The angle is in degrees, with straight up as 0. The wrap keeps it within -180 to
				// 180; for example, pointing down-left gives -225, which wraps to 135.
				spinAngle = Mathf.Atan2(tempVector.y, tempVector.x)*180/Mathf.PI - 90;
				if(spinAngle < -180){
					spinAngle += 360;
				}
				spinValue = (Mathf.Sqrt(Mathf.Pow(mousePosition.x,2) + Mathf.Pow(mousePosition.y,2)))/((ballSize.x) * 0.9f);
				cueBall.spinAngle = -spinAngle;
				cueBall.spinLevel = spinValue;
			}
			else if((Mathf.Sqrt(Mathf.Pow(mousePosition.x,2) + Mathf.Pow(mousePosition.y,2))) >= ballSize.x*0.9 && (Mathf.Sqrt(Mathf.Pow(mousePosition.x,2) + Mathf.Pow(mousePosition.y,2))) <= ballSize.x*1.1){
				// Between 0.9 and 1.1 radii, the cross is pinned to the 0.9 rim, so spinValue is 1
				// when the x and y extents match. Beyond 1.1, nothing updates.
				float theta = Mathf.Atan2(mousePosition.y,mousePosition.x);
				float newMousePositionX = (0.9f*ballSize.x*Mathf.Cos(theta));
				float newMousePositionY = (0.9f*ballSize.y*Mathf.Sin(theta));
				Vector3 tempVector = new Vector3(newMousePositionX, newMousePositionY, 0);
            	cross.transform.position = tempVector;
				
				spinAngle = Mathf.Atan2(tempVector.y, tempVector.x)*180/Mathf.PI - 90;
				if(spinAngle < -180){
					spinAngle += 360;
				}
				spinValue = (Mathf.Sqrt(Mathf.Pow(newMousePositionX,2) + Mathf.Pow(newMousePositionY,2)))/((ballSize.x) * 0.9f);
				cueBall.spinAngle = -spinAngle;
				cueBall.spinLevel = spinValue;
			}
        }
    }
}

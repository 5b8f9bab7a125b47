using UnityEngine;

/// <summary>
/// Aims the white ball. While all balls are still, a press on the white ball starts aiming; while
/// the button is held the angle points from the ball to the pointer, and the release keeps that
/// aim until the shot. The aim line on this object is shown exactly while cueLineVisible is true.
/// </summary>
public class Cue : MonoBehaviour
{
	public static bool cueLineVisible = false;
	// Radians in ShootBall's convention: sin for x and cos for y, so 0 points along +y.
	public static float angle = 0f;
	bool aiming = false;
	Vector2 aimPoint;
	LineRenderer cueLine;

	void Start()
	{
		cueLine = GetComponent<LineRenderer>();
	}

	void Update()
	{
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && CueBall.ballsStatic && CueBall.wbCollider.OverlapPoint(mousePos))
		{
			aiming = true;
		}
		if (aiming && Input.GetMouseButton(0))
		{
			aimPoint = mousePos;
			angle = Mathf.Atan2(mousePos.x - CueBall.cueBallX, mousePos.y - CueBall.cueBallY);
			cueLineVisible = true;
		}
		if (Input.GetMouseButtonUp(0))
		{
			aiming = false;
		}
		cueLine.enabled = cueLineVisible;
		if (cueLineVisible)
		{
			cueLine.SetPosition(0, new Vector3(CueBall.cueBallX, CueBall.cueBallY, 0));
			cueLine.SetPosition(1, aimPoint);
		}
	}
}

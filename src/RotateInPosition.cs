/*
 * Turns the object about its vertical axis, following a horizontal touch drag, or otherwise spins
 * it 15 degrees per second.
 */
using UnityEngine;

public class RotateInPosition : MonoBehaviour 
{
	void Start () 
	{
		
	}

	void Update () 
	{
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved)
		{
			var touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			transform.Rotate (0, -touchDeltaPosition.x * Time.deltaTime * 10, 0);
		}
		else
		{
			transform.Rotate (new Vector3 (0f, 15 * Time.deltaTime, 0f));
		}
	}
}

using UnityEngine;
using System;

public class sidepropsmove : MonoBehaviour {
	/// <summary>
	/// Shared road scroll speed read by every mover; reset to 0 whenever a holder starts.
	/// </summary>
	public static float speed;
	private void Start(){
		speed = 0;
	}

	private void Update(){
		// Moves the holder along z with the road, as CoinsMove does.
		transform.Translate (new Vector3 (0, 0, speed * Time.deltaTime));
	}
}



public class cartire : MonoBehaviour {
	// Use this for initialization
	private void Start(){
	}

	private void Update(){
		// Rotates by a per-frame amount tied to speed, so wheel spin depends on frame rate.
		transform.Rotate (Mathf.Abs (sidepropsmove.speed * 2), 0, 0);
	}
}



public class helicopterblade : MonoBehaviour {
	private void Update(){
		transform.Rotate (0, 2000 * Time.deltaTime, 0);
	}
}



public class coinsRotation : MonoBehaviour {
	// Use this for initialization
	private void Start(){
		// A random start angle keeps neighbouring coins out of step.
		transform.localRotation = Quaternion.EulerAngles (new Vector3 (0, UnityEngine.Random.Range (0, 180), 0));
	}

	private void Update(){
		transform.Rotate (0, 200 * Time.deltaTime, 0);
	}
}

/*
 * Rotates the object about its y axis, 100 degrees per second.
 */
using UnityEngine;

public class Consumables : MonoBehaviour {
	void Update () {
		transform.Rotate (0, 100*Time.deltaTime,0);
	}
}

using UnityEngine;

/// <summary>
/// Lays the road: copies of the road piece, end to end ahead of this object.
/// </summary>
public class RoadsGenerator : MonoBehaviour {
	public GameObject roadPiece;
	public int pieces = 10;
	public float length = 35;

	public void CreateRoad () {
		for (int i = 0; i < pieces; i++) {
			Instantiate (roadPiece, transform.position + transform.forward * (length * i), transform.rotation);
		}
	}
}

using UnityEngine;

/// <summary>
/// A panel that GameManager brings in: MoveToPosition shows it where it should stand.
/// </summary>
public class ButtonAnime : MonoBehaviour {
	public Vector3 position;

	public void MoveToPosition () {
		gameObject.SetActive (true);
		transform.position = position;
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Taps its button on the frame after go is set, if the button can be pressed, then clears go.
/// </summary>
public class AutoClick : MonoBehaviour {
	public bool go;
	public Button button;

	void Update () {
		if (go) {
			go = false;
			if (button.interactable) {
				button.onClick.Invoke ();
			}
		}
	}
}

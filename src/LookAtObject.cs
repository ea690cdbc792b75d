using UnityEngine;

public class LookAtObject : MonoBehaviour
{
    public Transform obj;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Runs each frame so the facing follows obj as it moves.
        transform.LookAt(obj);
	}
}

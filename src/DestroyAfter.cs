/*
 * Each time the object is enabled, waits time seconds, then unparents and deactivates it.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {


    public float time;

    // Use this for initialization
    void OnEnable()
    {
        Invoke("Destroy", time);
    }
    void Destroy()
    {
        gameObject.transform.parent = null;
        gameObject.SetActive(false);

    }
}

/*
 * Scrolls a coin group along z at sidepropsmove.speed; once outside z -10 to 150 it deactivates,
 * first reactivating every child so all coins show when the group is enabled again.
 */
using UnityEngine;

public class CoinsMove : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(new Vector3(0, 0, sidepropsmove.speed * Time.deltaTime));
        if (transform.position.z < -10 || transform.position.z > 150)
        {
            Destroy();
        }
    }

    void Destroy()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }
}

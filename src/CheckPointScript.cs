/*
 * Each frame pins a checkpoint marker at x 0, just above the road, at z = 995 minus car.dist,
 * except while z is in [-10, -4).
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour
{
	public CarMovement car;
	// Use this for initialization
	void Start ()
    {
	    car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.transform.position.z < -10)
        {
            gameObject.transform.position = new Vector3(0, 0.001f, 1000-5-car.dist);
        }
        else if (gameObject.transform.position.z < -4)
        {
            // E.g. dist 300 and z -6 give -706; on the next frame the first branch resets it to
            // 695.
            gameObject.transform.position = new Vector3(0, 0.001f, gameObject.transform.position.z - (1000 - car.dist));
        }
        else
            gameObject.transform.position = new Vector3(0, 0.001f, 1000-5-car.dist);
    }
}

/*
 * While car.magnet is set, a coin at z 2 or less is pulled each frame, Slerp at 0.3, toward a
 * point 0.75 in z ahead of the car.
 */
using UnityEngine;

public class MagnetCoins : MonoBehaviour {
    private CarMovement car;

    private Vector3 pos;

    // Use this for initialization
    void Start()
    {
        car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();
        pos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (car.magnet)
        {
            // Coins beyond z 2 are left where they are.
            if (transform.position.z <= 2)
            {
                 pos = new Vector3(car.transform.position.x, car.transform.position.y, car.transform.position.z + 0.75f);
                transform.position = Vector3.Slerp(transform.position, pos, .3f);
            }
        }
    }
}

/*
 * Moves a marker along x at y 0.01, z -5: every 4 seconds it picks one of five x targets (0, ±1.4,
 * ±2.7) and eases toward it with SmoothDamp over about 0.3 s.
 */
using UnityEngine;

public class LiveCircle : MonoBehaviour
{
    float timer;
    float currPos;

    public GameObject liveCAm;

    /// <summary>
    /// SmoothDamp's running velocity, carried across frames through ref.
    /// </summary>
    float vel = 0.1f;
    float smoothtime = 0.3f;

    void OnEnable()
    {
        // Restarts the 4-second wait on each enable; currPos keeps the last target.
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer > 4)
        {
            timer = 0;
            // Integer Range excludes the max, so 0 to 4, one per case.
            switch (Random.Range(0, 5))
            { 
                case 0:
                    {
                        currPos = 0;
                        break;
                    }
                case 1:
                    {
                        currPos = 2.7f;
                        break;
                    }
                case 2:
                    {
                        currPos = 1.4f;
                        break;
                    }
                case 3:
                    {
                        currPos = -1.4f;
                        break;
                    }
                case 4:
                    {
                        currPos = -2.7f;
                        break;
                    }

            }
        }

        transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, currPos, ref vel, smoothtime), 0.01f, -5);
    }
}

/*
 * On enable shows the live plate and starts the helicopter animation; after 15 seconds, or as soon
 * as car.startRun is false, count lowers the animator flag, hides the plate, waits two real
 * seconds, then updates the car's live fields, hides newsUI and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class LiveTelecastHelicopter : MonoBehaviour
{
    bool goforlive;
    float timer;
    public CarMovement car;

    public GameObject newsUI;

    public GameObject livePlate;

    public Animator heliANim;
    // Use this for initialization
    void OnEnable()
    {
        livePlate.SetActive(true);
        goforlive = true;
        heliANim.Play("helicome");
        heliANim.SetBool("helicopter", true);
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (goforlive)
        {
            timer += Time.deltaTime;
            if (timer > 15)
            {
                timer = 0;
                StartCoroutine("count");
            }

            if (!car.startRun)
            {
                 // Cleared so the stop check fires once; the 15-second branch leaves it set.
                 goforlive = false;
                StartCoroutine("count");
            }
        }
    }


    IEnumerator count()
    {
        heliANim.SetBool("helicopter", false);
        livePlate.SetActive(false);

        float waitTime = Time.realtimeSinceStartup + 2f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        Destroy();
    }
    void Destroy()
    {
        // E.g. missionkill 7 and liveTelecast 20 give 32.
        car.liveTelecast = car.missionkill + car.liveTelecast + 5;
        car.liveOn = false;
        newsUI.SetActive(false);
        this.gameObject.SetActive(false);
    }
}

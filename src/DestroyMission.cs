/*
 * Runs a kill mission whose counter is chosen by type: SetMission stores the type, target and
 * mission text, and each CheckingMission call shows the chosen CarMovement counter against the
 * target. Reaching it adds one to the saved MissionCount, sets NewMission to 1, shows success, and
 * after one real-time second hides obj and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DestroyMission : MonoBehaviour {

    private CarMovement car;
    private bool startmission;

    public GameObject obj, success;
    public Text progress, missionText;
    private int kills;
    /// <summary>
    /// 1 to 6 pick missionkill, missionboostkill, missionmonsterkill, missiontankkill,
    /// missionbikekill or missionjetkill; any other value leaves CheckingMission doing nothing, so
    /// the mission neither shows progress nor completes.
    /// </summary>
    private int powertype;

    public Text gameovermissiontext;

    // Use this for initialization
    void Start ()
    {
        car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();

    }

    /// <summary>
    /// Type comes first, then the target count; e.g. SetMission(3, 10, m) finishes once
    /// missionmonsterkill reaches 10.
    /// </summary>
    public void SetMission(int type, int maxkill, string m)
    {
        kills = maxkill;
        obj.SetActive(true);
        startmission = true;
        missionText.text = m;
        // Starts at 0 regardless of the car's current count; the first CheckingMission call
        // replaces it with the real value.
        progress.text = "0/" + kills;
        powertype = type;
        gameovermissiontext.text = m;
    }

    public void CheckingMission()
    {
        if (startmission)
        {
            // All six cases repeat the same completion steps, so a change to the reward has to be
            // made in each.
            switch (powertype)
            {
                case 1:
                    {
                        progress.text = car.missionkill + "/" + kills;

                        if (car.missionkill >= kills)
                        {
                            // Cleared first so further calls, including any during the one-second
                            // wait, neither save the mission again nor start a second coroutine.
                            startmission = false;
                            // A missing MissionCount key reads as 0, so the first completion
                            // stores 1.
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);

                            success.SetActive(true);
                            // Started by name, so the coroutine method must keep the name count.
                            StartCoroutine("count");
                        }
                        break;
                    }
                case 2:
                    {
                        progress.text = car.missionboostkill + "/" + kills;

                        if (car.missionboostkill >= kills)
                        {
                            startmission = false;
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);

                            success.SetActive(true);
                            StartCoroutine("count");
                        }

                        break;
                    }
                case 3:
                    {
                        progress.text = car.missionmonsterkill + "/" + kills;
                        if (car.missionmonsterkill >= kills)
                        {
                            startmission = false;
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);

                            success.SetActive(true);
                            StartCoroutine("count");
                        }
                        break;
                    }
                case 4:
                    {
                        progress.text = car.missiontankkill + "/" + kills;
                        if (car.missiontankkill >= kills)
                        {
                            startmission = false;
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);
                            success.SetActive(true);
                            StartCoroutine("count");
                        }
                        break;
                    }
                case 5:
                    {
                        progress.text = car.missionbikekill + "/" + kills;
                        if (car.missionbikekill >= kills)
                        {
                            startmission = false;
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);

                            success.SetActive(true);
                            StartCoroutine("count");
                        }
                        break;
                    }
                case 6:
                    {
                        progress.text = car.missionjetkill + "/" + kills;
                        if (car.missionjetkill >= kills)
                        {
                            startmission = false;
                            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                            PlayerPrefs.SetInt("NewMission", 1);
                            success.SetActive(true);
                            StartCoroutine("count");
                        }

                        break;
                    }
            }
        }
    }

    IEnumerator count()
    {
        // Real time, so the delay holds even when Time.timeScale is 0.
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        obj.SetActive(false);
        // Deactivating this object also stops its coroutines; nothing follows this step.
        this.gameObject.SetActive(false);
    }
}

/*
 * Runs a distance mission chosen by type: SetMission stores the type, target and mission text, and
 * Update polls the chosen CarMovement distance every frame while the mission is active. Reaching
 * the target adds one to the saved MissionCount, sets NewMission, shows success, and one real-time
 * second later hides obj and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DistanceMission : MonoBehaviour {

    private CarMovement car;
    private bool startmission;

    public GameObject obj, success;
    public Text progress, missionText;
    private int dist;
    /// <summary>
    /// 1 to 4 pick missionDistance, missionCenterDistance, missionLeftDistance or
    /// missionRightDistance; other values never show progress or complete.
    /// </summary>
    private int powertype;

    public Text gameovermissiontext;

    // Use this for initialization
    void Start()
    {
        car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();

    }

    /// <summary>
    /// Type comes before the target: SetMission(2, 500, m) completes once missionCenterDistance
    /// reaches 500.
    /// </summary>
    public void SetMission(int type, int maxdist,string m)
    {
        dist = maxdist;
        obj.SetActive(true);
        startmission = true;
        missionText.text = m;
        progress.text = "0/"+dist;
        powertype = type;
        gameovermissiontext.text = m;
    }

    // Update is called once per frame
    void Update ()
    {
        // Checked every frame, so progress updates without any outside call, but only while this
        // object is active.
        if (startmission)
        {
            switch (powertype)
            {
                case 1:
                    progress.text = car.missionDistance + "/" + dist;
                    if (car.missionDistance >= dist)
                    {
                        // Cleared before the rewards so later frames, including those during the
                        // one-second wait, do not complete the mission again.
                        startmission = false;
                        // A missing key reads as 0, so the first completion saves 1.
                        PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                        PlayerPrefs.SetInt("NewMission", 1);

                        success.SetActive(true);
                        StartCoroutine("count");
                    }
                    break;
                case 2:
                    progress.text = car.missionCenterDistance + "/" + dist;
                    if (car.missionCenterDistance >= dist)
                    {
                        startmission = false;
                        PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                        PlayerPrefs.SetInt("NewMission", 1);

                        success.SetActive(true);
                        StartCoroutine("count");
                    }
                    break;
                case 3:
                    progress.text = car.missionLeftDistance + "/" + dist;
                    if (car.missionLeftDistance >= dist)
                    {
                        startmission = false;
                        PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                        PlayerPrefs.SetInt("NewMission", 1);

                        success.SetActive(true);
                        StartCoroutine("count");
                    }
                    break;
                case 4:
                    progress.text = car.missionRightDistance + "/" + dist;
                    if (car.missionRightDistance >= dist)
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

    IEnumerator count()
    {
        // Real time keeps the one-second delay independent of Time.timeScale.
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        obj.SetActive(false);
        // Last step; deactivating also halts this object's Update.
        this.gameObject.SetActive(false);
    }
}

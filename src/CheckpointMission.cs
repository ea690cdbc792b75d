/*
 * Runs a checkpoint-count mission: SetMission stores the target and fills the mission texts, and
 * each CheckingMission call shows car.missioncheckpointCount against it. On reaching the target it
 * adds one to the saved MissionCount, sets NewMission to 1, shows success, and after one real-time
 * second hides obj and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckpointMission : MonoBehaviour {

    private int checkpoint;
    private CarMovement car;
    /// <summary>
    /// Guards CheckingMission; false until SetMission and again after completion, so rewards are
    /// saved once per mission.
    /// </summary>
    private bool startmission;

    public GameObject obj, success;
    public Text progress, missionText, gameovermissiontext;

    // Use this for initialization
    void Start ()
    {
        car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();

    }

    public void SetMission(int i, string m)
    {
        checkpoint = i;
        obj.SetActive(true);
        startmission = true;
        missionText.text = m;
        progress.text = "0/" + checkpoint;
        gameovermissiontext.text = m;
    }

    public void CheckingMission()
    {
        if (startmission)
        {
            progress.text = car.missioncheckpointCount + "/" + checkpoint;
            if (car.missioncheckpointCount >= checkpoint)
            {
                startmission = false;
                PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                PlayerPrefs.SetInt("NewMission", 1);
                success.SetActive(true);
                StartCoroutine("count");
            }
        }
    }

    IEnumerator count()
    {
        // Real time keeps the one-second delay even if Time.timeScale is 0.
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        obj.SetActive(false);
        this.gameObject.SetActive(false);
    }
}

/*
 * Runs a coin-collecting mission: SetMission arms it with a coin target and mission text, and
 * CheckingMission shows car.coinCount against the target. Reaching it increments the saved
 * MissionCount, sets NewMission, shows success and, after one real-time second, hides the panel
 * and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinsMission : MonoBehaviour
{

    private CarMovement car;
    private bool startmission;

    public GameObject obj, success;
    public Text progress, missionText;
    private int coins;

    public Text gameovermissiontext;

    // Use this for initialization
    void Start()
    {
        car = GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();

    }

    public void SetMission(int i, string m)
    {
        // E.g. SetMission(50, m) shows "0/50" and completes on the first CheckingMission where
        // coinCount is 50 or more.
        coins = i;
        obj.SetActive(true);
        startmission = true;
        missionText.text = m;
        progress.text = "0/" + coins;
        gameovermissiontext.text = m;
    }

    public void CheckingMission()
    {
        if (startmission)
        {
            progress.text = car.coinCount + "/" + coins;
            if (car.coinCount >= coins)
            {
                // Cleared before saving so a repeat call cannot count the mission twice.
                startmission = false;
                PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
                success.SetActive(true);
                PlayerPrefs.SetInt("NewMission", 1);

                StartCoroutine("count");
            }
        }
    }

    IEnumerator count()
    {
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        obj.SetActive(false);
        this.gameObject.SetActive(false);
    }

}

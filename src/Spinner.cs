/*
 * Runs a prize wheel whose rewards live in PlayerPrefs. Spin spends one stored spin, gives the
 * wheel a random angular speed and locks the spin and play buttons. Update turns the wheel and
 * slows it each frame until the speed goes negative. checkWinner then reads the final z angle,
 * pays the matching prize, restarts the spin timer when Spinstatus is 1 and unlocks the buttons.
 * PurchaseSpin trades diamonds for spins or opens the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class Spinner : MonoBehaviour
{
    //variable to determine if spin has started 
    private bool spinStart;
    //z component of euler rotation
    private float rotationZ;
    //random value of rotation
    private float value;
    public Button spinbutton;
    public Text remaining;
    public DataManager data;
    public Button PLayButton;
    /// <summary>
    /// Index 0 shows coins and index 1 diamonds; both are refreshed after each result.
    /// </summary>
    public Text[] coinsDiamond;
    /// <summary>
    /// One effect per prize sector, indexed 0 to 6 in checkWinner, so at least seven entries are
    /// used.
    /// </summary>
    public GameObject[] particles;
    public MenuManager menu;
    public ShopingCArt shop;

    void Start()
    {
        remaining.text = "" + PlayerPrefs.GetInt("spin");
    }

    void Update()
    {
        //if spinStart is true
        if (spinStart)
        {
            //rotate by value, multiply amount to rotate by time to keep it consistent across different device speeds
            transform.Rotate(new Vector3(0, 0, value * Time.deltaTime));
            //decrease rotation value over time
            value -= Time.deltaTime * 60;
            //if rotationvalue is less than 0
            if (value < 0)
            {
                //spin is over
                spinStart = false;
                //checks rotation value
                rotationZ = transform.rotation.eulerAngles.z;
                // Worked example: a start speed of 500 degrees per second lasts about 500/60 ≈ 8.3
                // s and turns the wheel roughly 500²/120 ≈ 2083 degrees before this point.
                checkWinner();
            }
        }
    }
    public void Spin()
    {
        if (PlayerPrefs.GetInt("spin") > 0)
        {
            PlayerPrefs.SetInt("spin", PlayerPrefs.GetInt("spin") - 1);
            menu.spinCount = PlayerPrefs.GetInt("spin");
            menu.SpinMoveMent();
            // Integer overload, so the start speed is 450 to 549 degrees per second.
            value = UnityEngine.Random.Range(450, 550);
            spinStart = true;
            // Both buttons stay locked until checkWinner re-enables them, so this button cannot
            // start a second spin mid-turn.
            spinbutton.interactable = false;
            remaining.text = "" + PlayerPrefs.GetInt("spin");
            PLayButton.interactable = false;
        }
    }

    public void PurchaseSpin()
    {
        // Costs 2 diamonds for 3 spins; with fewer than 2, the shop's diamond purchase is opened
        // instead.
        if (PlayerPrefs.GetInt("diamond") >= 2)
        {
            PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") - 2);
            PlayerPrefs.SetInt("spin", PlayerPrefs.GetInt("spin") + 3);
            remaining.text = "" + PlayerPrefs.GetInt("spin");
            menu.spinCount = PlayerPrefs.GetInt("spin");
            menu.SpinMoveMent();
            menu.diamondText.text = "" + PlayerPrefs.GetInt("diamond");
        }
        else
        {
            shop.DaimondButton();
        }
    }
    void checkWinner()
    {
        // Sectors are about 45 degrees wide; this first one wraps across 0, covering 338 up to 360
        // and 0 up to 22.6.
        if (rotationZ >= (360 - 22) || (rotationZ >= 0 && rotationZ < 22.6f))
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
            Instantiate(particles[0], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        else if (rotationZ >= 22.6f && rotationZ < 67.6f)
        {
            // Petrol gains 0.4 at or below 0.6 and 0.2 above it: 0.5 becomes 0.9, and 0.7 also
            // becomes 0.9.
            if ( PlayerPrefs.GetFloat ("petrol") <= 0.6f) {
				PlayerPrefs.SetFloat ("petrol", PlayerPrefs.GetFloat ("petrol") + 0.4f);
			} else
				PlayerPrefs.SetFloat ("petrol", PlayerPrefs.GetFloat ("petrol") + 0.2f);
            // Only a total of exactly 1 calls petrolSetfromPurchase.
            if (PlayerPrefs.GetFloat("petrol") == 1)
            {
                data.petrolSetfromPurchase();
            }
            Instantiate(particles[1], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        else if (rotationZ >= 67.6f && rotationZ < 112.6f)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 400);
            Instantiate(particles[2], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        else if (rotationZ >= 112.6f && rotationZ < 157.7f)
        {
            // A won spin is added back, and the menu counter is refreshed as in Spin.
            PlayerPrefs.SetInt("spin", PlayerPrefs.GetInt("spin") + 1);
            remaining.text = "" + PlayerPrefs.GetInt("spin");
            Instantiate(particles[3], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
            menu.spinCount = PlayerPrefs.GetInt("spin");
            menu.SpinMoveMent();
        }
        else if (rotationZ >= 157.7f && rotationZ < 202.9f)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1000);
            Instantiate(particles[4], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        else if (rotationZ >= 202.9f && rotationZ < 248.5f)
        {
            PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") + 1);
            Instantiate(particles[5], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        else if (rotationZ >= 248.5296f && rotationZ < 293.2f)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 2000);
            Instantiate(particles[6], new Vector3(0.229f, 1.337f, -9.07f), Quaternion.identity);
        }
        PLayButton.interactable = true;
        DateTime epochStart = new System.DateTime(2016, 6, 28, 0, 00, 00, System.DateTimeKind.Utc);
        // Seconds elapsed since a fixed UTC epoch, truncated to int; SpinTime is stored on the
        // same scale.
        int cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        // Only when Spinstatus is 1: the next spin time is set 4 × 60 × 60 = 14400 seconds ahead,
        // the flag is cleared and data.resetTime is called.
        if (PlayerPrefs.GetInt("Spinstatus") == 1)
        {
            PlayerPrefs.SetInt("SpinTime", cur_time + (4 * 60 * 60));
            PlayerPrefs.SetInt("Spinstatus", 0);
            data.resetTime();
        }
        spinbutton.interactable = true;
        coinsDiamond[0].text = "" + PlayerPrefs.GetInt("coins");
        coinsDiamond[1].text = "" + PlayerPrefs.GetInt("diamond");       
    }
}

/*
 * Runs two countdowns whose end times are saved in PlayerPrefs as seconds since a fixed UTC epoch:
 * a spin timer (SpinTime, Spinstatus) that adds one to "spin" when it ends, and a petrol timer
 * (PetrolTime, Petrolstatus) that raises the saved petrol level and PetrolSlider. A status of 0
 * means the timer runs; Update sets it to 1 when the timer ends. Start loads both timers and
 * corrects the petrol level for time spent away before Update begins ticking.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataManager : MonoBehaviour {
    public Text petrolTimeText;
    public Text spinTimeText;

    /// <summary>
    /// Set by both reset methods; Update measures cur_time from it, so one of them must run before
    /// the first Update, as Start ensures.
    /// </summary>
    System.DateTime epochStart;
    /// <summary>
    /// Whole seconds since epochStart; the int cast drops the fraction.
    /// </summary>
    int cur_time;
    int remainingTimeSpin;
    int finalTime;
    int finalTimepetrol;
    int finalTimepetrolNotification;
    int spinTimeStop;
    public Slider PetrolSlider;

    int petrolTimeStop;

    void Start ()
    {
        resetTime();
        resetTimePetrol();
        checkingPetrol();
	}
    public void resetTime()
    {
        epochStart = new System.DateTime(2016, 6, 28, 0, 0, 0, System.DateTimeKind.Utc);
        cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

        // Missing keys read as 0, so with nothing saved the first Update finds the spin timer
        // ended and grants a spin.
        finalTime = PlayerPrefs.GetInt("SpinTime");
        spinTimeStop = PlayerPrefs.GetInt("Spinstatus");

    }
    public void resetTimePetrol()
    {
        epochStart = new System.DateTime(2016, 6, 28, 0, 0, 0, System.DateTimeKind.Utc);
        cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

        finalTimepetrol = PlayerPrefs.GetInt("PetrolTime");
        petrolTimeStop = PlayerPrefs.GetInt("Petrolstatus");
        PetrolSlider.value = PlayerPrefs.GetFloat("petrol");
    }
    /// <summary>
    /// Each 180 s still left on the refill timer means one fifth less petrol; e.g. 400 s left gives
    /// 400 / 180 = 2, so 0.4. A timer that has ended skips the switch.
    /// </summary>
    public void checkingPetrol()
    {
        // Integer division, e.g. 539 s left gives 2; a negative remainder is never used because of
        // the check below.
        int checkingcountPetrol = (finalTimepetrol - cur_time) / 180;

        // An ended timer leaves the saved level alone here; Update then fills it on its first
        // frame if Petrolstatus is 0.
        if (finalTimepetrol - cur_time > 0)
        {
            switch (checkingcountPetrol)
            {
                case 0:
                    {
                        PlayerPrefs.SetFloat("petrol", 0.8f);
                        break;
                    }
                case 1:
                    {
                        PlayerPrefs.SetFloat("petrol", 0.6f);
                        break;
                    }
                case 2:
                    {
                        PlayerPrefs.SetFloat("petrol", 0.4f);
                        break;
                    }
                case 3:
                    {
                        PlayerPrefs.SetFloat("petrol", 0.2f);
                        break;
                    }
                case 4:
                    {
                        PlayerPrefs.SetFloat("petrol", 0f);
                        break;
                    }
                default:
                    {
                        PlayerPrefs.SetFloat("petrol", 0f);
                        break;
                    }
            }
        }


        PetrolSlider.value = PlayerPrefs.GetFloat("petrol");

        if (PlayerPrefs.GetFloat("petrol") == 1)
        {
            petrolSetfromPurchase();
        }
    }



    public void petrolSetfromPurchase()
    {
        // Only an exact saved level of 1 stops the petrol timer: it shows FULL and saves
        // Petrolstatus 1 so Update stops counting.
        if (PlayerPrefs.GetFloat("petrol") == 1)
        {
            PetrolSlider.value = 1;
            petrolTimeText.text = "FULL";
            petrolTimeStop = 1;
            PlayerPrefs.SetInt("Petrolstatus", petrolTimeStop);
        }
    }


    // Update is called once per frame
    void Update ()
    {

        if (spinTimeStop == 0)
        {
            cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            if (finalTime - cur_time <= 0)
            {
                // spinTimeStop goes to 1 and is saved right after, so the grant happens once per
                // ended timer while Spinstatus stays 1.
                PlayerPrefs.SetInt("spin", PlayerPrefs.GetInt("spin") + 1);
                spinTimeText.text = "WIN";
                spinTimeStop = 1;
                PlayerPrefs.SetInt("Spinstatus", spinTimeStop);
            }
            else
            {
                // E.g. 3725 s left shows "01:2:5": hours after a fixed "0", minutes and seconds
                // unpadded.
                spinTimeText.text = "0" + (finalTime - cur_time) / 3600 + ":" + (finalTime - cur_time) / 60 % 60 + ":" + (finalTime - cur_time) % 60;
            }
        }



        if (petrolTimeStop == 0)
        {

            cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            if (finalTimepetrol - cur_time <= 0)
            {
                PlayerPrefs.SetFloat("petrol", 1f);
                PetrolSlider.value = 1;
                petrolTimeText.text = "FULL";


                petrolTimeStop = 1;
                PlayerPrefs.SetInt("Petrolstatus", petrolTimeStop);
            }
            else
            {
                // Minutes and seconds only, e.g. 400 s left shows "6:40"; hours are not shown.
                petrolTimeText.text = "" + (finalTimepetrol - cur_time) / 60 % 60 + ":" + (finalTimepetrol - cur_time) % 60;
                // The level changes only on a frame where the remainder is an exact multiple of
                // 180, e.g. 360 s left sets 0.6; remainders above 900 match no case and leave it
                // unchanged.
                if ((finalTimepetrol - cur_time) % 180 == 0)
                {
                switch((finalTimepetrol - cur_time) / 180)
                    {
                        case 0:
                            {
                                PlayerPrefs.SetFloat("petrol", 1f);
                                break;
                            }
                        case 1:
                            {
                                PlayerPrefs.SetFloat("petrol", 0.8f);
                                break;
                            }
                        case 2:
                            {
                                PlayerPrefs.SetFloat("petrol", 0.6f);
                                break;
                            }
                        case 3:
                            {
                                PlayerPrefs.SetFloat("petrol", 0.4f);
                                break;
                            }
                        case 4:
                            {
                                PlayerPrefs.SetFloat("petrol", 0.2f);
                                break;
                            }
                        case 5:
                            {
                                PlayerPrefs.SetFloat("petrol", 0f);
                                break;
                            }
                    }

                    PetrolSlider.value = PlayerPrefs.GetFloat("petrol");
                }
                    
            }
        }

        
    }
}

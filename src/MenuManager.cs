/*
 * Drives a car game's main menu, storing all progress in PlayerPrefs and redrawing the UI from
 * storage after every change. On the first visit Start seeds default values, then shows the car
 * saved under "cars". Two rosters share one set of buy controls: five regular cars, each with four
 * upgradeable stats, and four power cars, each with one duration stat. The powershowcase flag
 * decides which roster the Play and buy buttons act on. Each purchase checks coins against a price
 * parsed from on-screen text, writes the new values, and re-runs the profile setup so sliders,
 * prices and buttons match storage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Regular car models, indexed 0 to 4. nextCar and previousCar activate only the model at the
    /// current index.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// Power car models, indexed 0 to 3. One is shown only while the power roster is open.
    /// </summary>
    public GameObject[] carsPower;
    public int n;//"0" for initiate
    /// <summary>
    /// Index of the shown power car. It wraps between 3 and 0 and is always assigned together with
    /// CarSelectedpower.
    /// </summary>
    private int m;

	/// <summary>
	/// Current-stat sliders in the order acceleration, speed, resist, turbo, matching each car's
	/// Acc, Speed, Resist and Turbo keys. An upgrade raises a stored value by 0.1.
	/// </summary>
	public Slider[] slider;
	/// <summary>
	/// Cap sliders in the same order. A stat's upgrade button hides once its value equals the cap
	/// to one decimal place.
	/// </summary>
	public Slider[] sliderMax;
	/// <summary>
	/// Per-car caps, four entries each in slider order. CarProfileSetup copies the array for car
	/// index 0 to 4, following its switch order, into sliderMax.
	/// </summary>
	public float[] DodgeMax;
	public float[] MustangMax;
	public float[] CamaroMax;
	public float[] LambMax;
	public float[] BuggatiMax;

    /// <summary>
    /// Upgrade buttons, one per stat in slider order, shown or hidden by CheckPurchaseButton.
    /// </summary>
    public GameObject[] PurchaseButtons;
    /// <summary>
    /// Price labels beside the upgrade buttons. The upgrade methods parse these texts as the coin
    /// cost, so they must hold plain integers.
    /// </summary>
    public Text[] purchaseAmount;
    /// <summary>
    /// Label that PurchaseButtonDuration parses as the cost of one duration upgrade.
    /// </summary>
    public Text purchaseDurationAmount;
    /// <summary>
    /// Scratch value holding the 1-based price tier. Both purchase-button checks reuse it.
    /// </summary>
    private float pAmount;
	/// <summary>
	/// Subject and body that Share passes as extras of the Android send intent.
	/// </summary>
	private string subject = "RUN";
	private string body = "Hey! Check out this awesome car game: https://play.google.com/store/apps/details?id=";

    public Text coinText;
  
    public Text diamondText;
    /// <summary>
    /// Index of the shown regular car. It is always set together with n.
    /// </summary>
    private int CarSelected;
    /// <summary>
    /// Index of the shown power car. It is reset to 0 in Start while m keeps its default of 0, so
    /// both start in step.
    /// </summary>
    private int CarSelectedpower;
    
    public Text CarName;
    //power menu
    private bool powershowcase;
    /// <summary>
    /// Displays the shown power car's stored duration.
    /// </summary>
    public Slider timePowerSlider;
    public GameObject purchasePowerButton;
    /// <summary>
    /// Objects shown with the regular roster (normalshow) and with the power roster (powershow).
    /// PowerButton and PlayButton swap them.
    /// </summary>
    public GameObject[] normalshow;
	public GameObject[] powershow;
    public Text purchaseAmountpower;
    public Text PowerCarName;
    /// <summary>
    /// Play button whose sprite and label switch between PLAY and BACK depending on which panel is
    /// open.
    /// </summary>
    public Button playButton;
    /// <summary>
    /// Play button sprites: index 0 for the Play state, index 1 for the Back state.
    /// </summary>
    public Sprite[] BPbutton;
    
    //Spinner
    public GameObject spinnerObject;
    /// <summary>
    /// True while the spinner panel is open, so PlayButton acts as Back.
    /// </summary>
    private bool spinnerstatus;
    /// <summary>
    /// Shows the stored petrol, filled once in Start.
    /// </summary>
    public Slider PetrolSlider;
    public DataManager data;
    private int remainingTime;
    
    //Purchase Car
    public GameObject purchaseButton;
    /// <summary>
    /// Price label for buying the shown car or power car. CarpurchaseButton charges the number
    /// parsed from it.
    /// </summary>
    public Text PurchasePrice;
    /// <summary>
    /// Purchase prices indexed by regular car. Index 0 is never read, because car 0 is owned from
    /// the first visit and its setup has no unowned branch.
    /// </summary>
    public int[] CarPrice;
    /// <summary>
    /// Purchase prices indexed by power car, shown while that car is unowned.
    /// </summary>
    public int[] PowerCarPrice;
    public Animator SpinAinm;
    /// <summary>
    /// Spins left, loaded from the "spin" key. SpinMoveMent animates the spin control only while
    /// this is above zero.
    /// </summary>
    public int spinCount;
	public ShopingCArt shop;
	/// <summary>
	/// Activated when a run starts from PlayButton.
	/// </summary>
	public GameObject loading;

	//sound
	public Sprite[] soundS;
	public Button soundB;
    /// <summary>
    /// Four extra-purchase buttons, enabled only while the shown regular car is owned.
    /// purchaseDUExtra does the same for power cars.
    /// </summary>
    public Button [] purchaseExtra;
    public Button purchaseDUExtra;
    public Text Vrtext;
    //Auto click
    private AutoClick auto;
    /// <summary>
    /// Plays the low-balance animation whenever a purchase is refused.
    /// </summary>
    public Animator animLow;
    private void Awake()
    {
        // Sets timeScale to 1 so the menu runs at normal speed whatever value was left before. It
        // also sets the AudioSource on the object tagged Theme to half volume.
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Theme").GetComponent<AudioSource>().volume = 0.5f;
    }
	// Use this for initialization
	void Start () {
        // Start seeds defaults if needed, then restores the saved car and fills the coin, diamond,
        // petrol, spin and sound displays.
        CarSelectedpower = 0;
        auto = GetComponent<AutoClick>();
        // Activates the car saved under "cars". A missing key reads as 0, the first car.
        cars[PlayerPrefs.GetInt("cars")].SetActive(true);
        QualitySettings.SetQualityLevel(4);
		// GetInt returns 0 for a missing key, so on a new install this block runs once and ends by
		// setting the flag to 1. Inside, it writes starting coins, stats, ownership flags,
		// diamonds and mission count.
		if(PlayerPrefs.GetInt("FisrtTimeVisit") == 0){
			PlayerPrefs.SetInt ("coins", 1000);//coins on start
			//DODGE Car Profile
			PlayerPrefs.SetFloat("DodgeAcc",0.2f);//0.2 means 2
			PlayerPrefs.SetFloat("DodgeSpeed",0.1f);//0.1 means 1
			PlayerPrefs.SetFloat("DodgeResist",0.2f);//0.2 means 2
			PlayerPrefs.SetFloat("DodgeTurbo",0.2f);//0.2 means 2
			// Car 0 starts owned. The other four start locked until CarpurchaseButton sets their
			// flag.
			PlayerPrefs.SetInt("DodgePurchased",1); 
			//Mustang Car Profile
			PlayerPrefs.SetFloat("MustangAcc",0.3f);//0.3 means 3
			PlayerPrefs.SetFloat("MustangSpeed",0.2f);//0.2 means 2
			PlayerPrefs.SetFloat("MustangResist",0.3f);//0.3 means 3
			PlayerPrefs.SetFloat("MustangTurbo",0.2f);//0.2 means 2
			PlayerPrefs.SetInt("MustangPurchased",0);
			//CAMARO Car Profile
			PlayerPrefs.SetFloat("CamaroAcc",0.3f);//0.3 means 3
			PlayerPrefs.SetFloat("CamaroSpeed",0.4f);//0.4 means 4
			PlayerPrefs.SetFloat("CamaroResist",0.4f);//0.4 means 4
			PlayerPrefs.SetFloat("CamaroTurbo",0.3f);//0.3 means 3
			PlayerPrefs.SetInt("CamaroPurchased",0);    
			//LAMBORGHINI Car Profile
			PlayerPrefs.SetFloat("LambAcc",0.5f);//0.5 means 5
			PlayerPrefs.SetFloat("LambSpeed",0.6f);//0.6 means 6
			PlayerPrefs.SetFloat("LambResist",0.2f);//0.2 means 2
			PlayerPrefs.SetFloat("LambTurbo",0.6f);//0.6 means 6
			PlayerPrefs.SetInt("LambPurchased",0);  
			//BUGATTI Car Profile
			PlayerPrefs.SetFloat("BuggatiAcc",0.5f);//0.5 means 5
			PlayerPrefs.SetFloat("BuggatiSpeed",0.6f);//0.6 means 6
			PlayerPrefs.SetFloat("BuggatiResist",0.2f);//0.2 means 2
			PlayerPrefs.SetFloat("BuggatiTurbo",0.6f);//0.6 means 6
			PlayerPrefs.SetInt("BuggatiPurchased",0);
			// Starting duration for each power car, on the same 0.1 step scale.
			// CheckPowerPurchaseButton caps it at 1.0.
			PlayerPrefs.SetFloat ("powercar1",0.1f);
			PlayerPrefs.SetFloat ("powercar2",0.1f);
			PlayerPrefs.SetFloat ("powercar3",0.1f);
			PlayerPrefs.SetFloat ("powercar4",0.1f);
            PlayerPrefs.SetInt("VR", 0);
			PlayerPrefs.SetInt("diamond",10);
			// Ownership flags for power cars 0 to 3. Only the first starts owned.
			PlayerPrefs.SetInt("monster",1);
			PlayerPrefs.SetInt("tank",0);
			PlayerPrefs.SetInt("bike",0);
			PlayerPrefs.SetInt("jet",0);
			// The key here must be spelled exactly as in the check above, or the defaults would be
			// rewritten on every launch.
			PlayerPrefs.SetInt("FisrtTimeVisit",1);
			PlayerPrefs.SetInt("MissionCount",1);
		}
        // Fills sliders, name, buttons and coin text for the saved car. CarSelected and n then
        // take the same index, so next and previous step from it.
        CarProfileSetup(PlayerPrefs.GetInt("cars"));
        CarSelected = PlayerPrefs.GetInt("cars");
        n = PlayerPrefs.GetInt("cars");
		
        coinsCHeck();
        diamondText.text = "" + PlayerPrefs.GetInt("diamond");
        PetrolSlider.value = PlayerPrefs.GetFloat("petrol");
        spinCount = PlayerPrefs.GetInt("spin");
        SpinMoveMent();
		soundCheck ();
		// Started by name. The coroutine only waits about two real seconds.
		StartCoroutine ("countAD");
	}
    /// <summary>
    /// Copies the stored coin balance into the label. It must be called after any change to "coins"
    /// that is not followed by a profile redraw.
    /// </summary>
    public void coinsCHeck() {
        coinText.text = "" + PlayerPrefs.GetInt("coins");
    }
	/// <summary>
	/// A Sound value of 0 means sound on and shows soundS[0]. A value of 1 means muted and shows
	/// soundS[1].
	/// </summary>
	void soundCheck(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundB.image.overrideSprite = soundS [0];
		} else {
			soundB.image.overrideSprite = soundS [1];
		}
	}
	/// <summary>
	/// Flips the stored Sound flag, pauses or resumes all audio through AudioListener.pause to
	/// match, and then updates the button sprite.
	/// </summary>
	public void Sound(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PlayerPrefs.SetInt ("Sound",1);
			AudioListener.pause = true;
		} else {
			PlayerPrefs.SetInt ("Sound",0);
			AudioListener.pause = false;
		}
		soundCheck ();
	}
	public void AchievementGame(){
	}

	public void Achievement(){
	}
	/// <summary>
	/// Builds an Android ACTION_SEND intent of type text/plain with the subject and body as extras,
	/// and starts it from Unity's current activity through the Java bridge. It depends on the
	/// Android player.
	/// </summary>
	public void Share()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
	public void LeaderBoard(){
	}
    /// <summary>
    /// Sets the animator's "spin" bool from spinCount. Call it again whenever spinCount changes.
    /// </summary>
    public void SpinMoveMent() {
        if (spinCount > 0)
        {
            SpinAinm.SetBool("spin", true);
        }
        else {
            SpinAinm.SetBool("spin", false);
        }
    }
	
    //Check Purchase Startu
	void CheckPurchaseButton(){
		// For each stat, hides the upgrade button when the value matches the cap to one decimal.
		// Otherwise it shows the button and prices it by tier, value*10+1. Example: a stored 0.2
		// gives 0.2*10+1 = 3, which FixPurchaseAmount shows as 950.
		if (sliderMax[0].value.ToString("F1") == slider[0].value.ToString("F1")) {
			PurchaseButtons [0].SetActive (false);
		} else {
			PurchaseButtons [0].SetActive (true);
			pAmount = (slider [0].value * 10);
			FixPurchaseAmount (purchaseAmount [0], pAmount+1);
		}
		if (sliderMax[1].value.ToString("F1") == slider[1].value.ToString("F1")) {
			PurchaseButtons [1].SetActive (false);
		} else {
			PurchaseButtons [1].SetActive (true);
			pAmount = (slider [1].value * 10);
			FixPurchaseAmount (purchaseAmount [1], pAmount+1);
		}
		if (sliderMax[2].value.ToString("F1") == slider[2].value.ToString("F1")) {
			PurchaseButtons [2].SetActive (false);
		} else {
			PurchaseButtons [2].SetActive (true);
			pAmount = (slider [2].value * 10);
			FixPurchaseAmount (purchaseAmount [2], pAmount+1);
		}
		if (sliderMax[3].value.ToString("F1") == slider[3].value.ToString("F1")) {
			PurchaseButtons [3].SetActive (false);
		} else {
			PurchaseButtons [3].SetActive (true);
			pAmount = (slider [3].value * 10);
			FixPurchaseAmount (purchaseAmount [3], pAmount+1);
		}
	}
	/// <summary>
	/// Truncates the tier to int and looks up a fixed price. Tiers 1 to 10 have prices; any other
	/// tier leaves the label as it was. A stored 0.9 gives tier 10, priced 2780.
	/// </summary>
	void FixPurchaseAmount(Text pText,float amount){
		switch ((int)amount) {
		case 1:
			pText.text = "520";
			break;
		case 2:
			pText.text = "750";
			break;
		case 3:
			pText.text = "950";
			break;
		case 4:
			pText.text = "1130";
			break;
		case 5:
			pText.text = "1350";
			break;
		case 6:
			pText.text = "1570";
			break;
		case 7:
			pText.text = "1720";
			break;
		case 8:
			pText.text = "2100";
			break;
		case 9:
			pText.text = "2490";
			break;
		case 10:
			pText.text = "2780";
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Loads the car's caps and stored stats into the sliders and sets its name. While the car is
	/// unowned, it shows the buy button with its price and locks Play and the extras. Every
	/// purchase path calls this to redraw.
	/// </summary>
	void CarProfileSetup(int cp){
		switch(cp){
		case 0:
			sliderMax [0].value = DodgeMax[0];
			slider [0].value = PlayerPrefs.GetFloat("DodgeAcc") ;   
			sliderMax [1].value = DodgeMax[1];
			slider [1].value = PlayerPrefs.GetFloat("DodgeSpeed");   
			sliderMax [2].value = DodgeMax[2];
			slider [2].value = PlayerPrefs.GetFloat("DodgeResist");   
			sliderMax [3].value = DodgeMax[3];
			slider [3].value = PlayerPrefs.GetFloat("DodgeTurbo");   
			CarName.text = "DODGE";
            if (PlayerPrefs.GetInt("DodgePurchased") == 1) {
                purchaseButton.SetActive(false);
                playButton.interactable = true;

               
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = true;
                }
            }
			break;
		case 1:
			sliderMax [0].value = MustangMax[0];
			slider [0].value = PlayerPrefs.GetFloat("MustangAcc") ;   
			sliderMax [1].value = MustangMax[1];
			slider [1].value = PlayerPrefs.GetFloat("MustangSpeed");   
			sliderMax [2].value = MustangMax[2];
			slider [2].value = PlayerPrefs.GetFloat("MustangResist");   
			sliderMax [3].value = MustangMax[3];
			slider [3].value = PlayerPrefs.GetFloat("MustangTurbo");   
			CarName.text = "MUSTANG";
			if (PlayerPrefs.GetInt("MustangPurchased") == 1) {
                purchaseButton.SetActive(false);
                playButton.interactable = true;

               
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = true;
                }
            }
			else
			{
                purchaseButton.SetActive(true);
                PurchasePrice.text = "" + CarPrice[1];
                playButton.interactable = false;

                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = false;
                }
            }
			break;
		case 2:
			sliderMax [0].value = CamaroMax[0];
			slider [0].value = PlayerPrefs.GetFloat("CamaroAcc") ;   
			sliderMax [1].value = CamaroMax[1];
			slider [1].value = PlayerPrefs.GetFloat("CamaroSpeed");   
			sliderMax [2].value = CamaroMax[2];
			slider [2].value = PlayerPrefs.GetFloat("CamaroResist");   
			sliderMax [3].value = CamaroMax[3];
			slider [3].value = PlayerPrefs.GetFloat("CamaroTurbo");   
			CarName.text = "CAMARO";
            if (PlayerPrefs.GetInt("CamaroPurchased") == 1)
            {
                purchaseButton.SetActive(false);
                playButton.interactable = true;

               
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = true;
                }
            }
            else
            {
                purchaseButton.SetActive(true);
                PurchasePrice.text = "" + CarPrice[2];
                playButton.interactable = false;

                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = false;
                }
            }
			break;
		case 3:
			sliderMax [0].value = LambMax[0];
			slider [0].value = PlayerPrefs.GetFloat("LambAcc") ;   
			sliderMax [1].value = LambMax[1];
			slider [1].value = PlayerPrefs.GetFloat("LambSpeed");   
			sliderMax [2].value = LambMax[2];
			slider [2].value = PlayerPrefs.GetFloat("LambResist");   
			sliderMax [3].value = LambMax[3];
			slider [3].value = PlayerPrefs.GetFloat("LambTurbo");   
			CarName.text = "LAMBORGHINI";
			if (PlayerPrefs.GetInt("LambPurchased") == 1)
            {
                playButton.interactable = true;
                purchaseButton.SetActive(false);

              
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = true;
                }
            }
            else
            {
                purchaseButton.SetActive(true);
                PurchasePrice.text = "" + CarPrice[3];
                playButton.interactable = false;

                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = false;
                }

            }
			break;
		case 4:
			sliderMax [0].value = BuggatiMax[0];
			slider [0].value = PlayerPrefs.GetFloat("BuggatiAcc") ;   
			sliderMax [1].value = BuggatiMax[1];
			slider [1].value = PlayerPrefs.GetFloat("BuggatiSpeed");   
			sliderMax [2].value = BuggatiMax[2];
			slider [2].value = PlayerPrefs.GetFloat("BuggatiResist");   
			sliderMax [3].value = BuggatiMax[3];
			slider [3].value = PlayerPrefs.GetFloat("BuggatiTurbo");   
			CarName.text = "BUGATTI";
			if (PlayerPrefs.GetInt("BuggatiPurchased") == 1)
            {
                purchaseButton.SetActive(false);
                playButton.interactable = true;

             
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = true;
                }
            }
            else
            {
                purchaseButton.SetActive(true);
                playButton.interactable = false;

                PurchasePrice.text = "" + CarPrice[4];
                for (int i = 0; i < 4; i++)
                {
                    purchaseExtra[i].interactable = false;
                }
            }
			break;
		default:
			break;
		}
		// Runs after the sliders are set, because the upgrade prices are computed from the new
		// slider values.
		CheckPurchaseButton ();
        coinText.text = "" + PlayerPrefs.GetInt("coins");
	}
    /// <summary>
    /// Acts as Back while the spinner or power roster is open and as Play otherwise. The order of
    /// checks matters: with both open it closes both; with the power roster alone it restores the
    /// regular roster; with the spinner alone it closes the spinner; otherwise it starts a run if
    /// enough petrol remains.
    /// </summary>
    public void PlayButton() {
        if (spinnerstatus && powershowcase) {
            powershowcase = false;
            // Hides the power car and its panel, brings back the regular car and its panel, and
            // redraws that car's profile so the shared buy controls show its state again.
            carsPower[CarSelectedpower].SetActive(false);
            for (int i = 0; i < powershow.Length - 1; i++)
            {
                powershow[i].SetActive(false);
            }
            for (int i = 0; i < normalshow.Length - 1; i++)
            {
                normalshow[i].SetActive(true);
            }
            cars[CarSelected].SetActive(true);
            CarProfileSetup(CarSelected);
            playButton.image.overrideSprite = BPbutton[0];
            playButton.GetComponentInChildren<Text>().text = "PLAY";
            spinnerstatus = false;
            spinnerObject.SetActive(false);
        }
        else if (powershowcase)
        {
            powershowcase = false;
            carsPower[CarSelectedpower].SetActive(false);
            for (int i = 0; i < powershow.Length; i++)
            {
                powershow[i].SetActive(false);
            }
            for (int i = 0; i < normalshow.Length; i++)
            {
                normalshow[i].SetActive(true);
            }
            cars[CarSelected].SetActive(true);
            CarProfileSetup(CarSelected);
            playButton.image.overrideSprite = BPbutton[0];
            playButton.GetComponentInChildren<Text>().text = "PLAY";
        }
        else if (spinnerstatus)
        {
            spinnerstatus = false;
            spinnerObject.SetActive(false);
            playButton.image.overrideSprite = BPbutton[0];
            playButton.GetComponentInChildren<Text>().text = "PLAY";
            // Redraws the regular car so Play's interactable state again follows its ownership,
            // since SpinnerButton had made Play interactable.
            CarProfileSetup(CarSelected);
        }
		else if(PlayerPrefs.GetFloat("petrol") < 0.2f){
			//not enough petrol
			shop.PetrolTankButton();
		}
        else
        {
            // Takes the run's petrol first, then schedules refill time.
            PlayerPrefs.SetFloat("petrol", PlayerPrefs.GetFloat("petrol") - 0.2f);
            System.DateTime epochStart = new System.DateTime(2016, 6, 28, 0, 0, 0, System.DateTimeKind.Utc);
            // Whole seconds elapsed since a fixed UTC reference. PetrolTime stores a point on this
            // same scale.
            int pt = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
            // With Petrolstatus 0 a refill timer is already running, so 180 more seconds are added
            // to it. Otherwise a new timer starts 180 seconds from now and the status returns to
            // 0. Example: pt 1000 with status 1 gives PetrolTime 1180.
            if (PlayerPrefs.GetInt("Petrolstatus") == 0) // not yet fill the petrol
            {
                PlayerPrefs.SetInt("PetrolTime", PlayerPrefs.GetInt("PetrolTime") + 180);
            }
            else // filled the petrol time
            {
                PlayerPrefs.SetInt("PetrolTime", pt + 180);
                PlayerPrefs.SetInt("Petrolstatus", 0);
            }
            // Lets data recompute its petrol timer from the new values, then shows the loading
            // object.
            data.resetTimePetrol();
            loading.SetActive(true);
        }
    }
    /// <summary>
    /// Steps n forward through the five cars, wrapping from 4 to 0, shows only the chosen model and
    /// redraws its profile. Example: n 2 becomes 3; n 4 becomes 0.
    /// </summary>
    public void nextCar()
            {
		if (n < 4) {
			n++;
			CarSelected = n;
		} else {
			n=0;
			CarSelected = n;
		}
		for (int i = 0; i < 5; i++) {
			if (i == n) {
				cars [i].SetActive (true);
			} else {
				cars[i].SetActive(false);
			}
		}
        CarProfileSetup(CarSelected);
	}
	/// <summary>
	/// Steps n backward, wrapping from 0 to 4, with the same display and redraw as nextCar.
	/// </summary>
	public void previousCar(){
		if (n > 0) {
			n--;
			CarSelected = n;
		} else {
			n=4;
			CarSelected = n;
		}
		for (int i = 0; i < 5; i++) {
			if (i == n) {
				cars [i].SetActive (true);
			} else {
				cars[i].SetActive(false);
			}
		}
        CarProfileSetup(CarSelected);
	}
    //Added into Stats
	public void PurchaseButtonAcc(){
	
		// Charges the price in purchaseAmount[0] for the selected car's acceleration, adds 0.1 to
		// its stored value, and redraws so the next tier's price appears. With too few coins, only
		// the low-balance animation plays. Example: 1000 coins and a label of 950 leave 50.
		switch(CarSelected){
		case 0:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [0].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [0].text));
				PlayerPrefs.SetFloat ("DodgeAcc", PlayerPrefs.GetFloat ("DodgeAcc") + 0.1f);
				CarProfileSetup(CarSelected);

			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 1:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [0].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [0].text));
				PlayerPrefs.SetFloat ("MustangAcc", PlayerPrefs.GetFloat ("MustangAcc") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [0].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [0].text));
				PlayerPrefs.SetFloat ("CamaroAcc", PlayerPrefs.GetFloat ("CamaroAcc") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [0].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [0].text));
				PlayerPrefs.SetFloat ("LambAcc", PlayerPrefs.GetFloat ("LambAcc") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [0].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [0].text));
				PlayerPrefs.SetFloat ("BuggatiAcc", PlayerPrefs.GetFloat ("BuggatiAcc") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		default:
			break;
		}
	}
	public void PurchaseButtonSpeed(){
		// Same flow as the acceleration upgrade, using purchaseAmount[1] and each car's Speed key.
		switch(CarSelected){
		case 0:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [1].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [1].text));
				PlayerPrefs.SetFloat ("DodgeSpeed", PlayerPrefs.GetFloat ("DodgeSpeed") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 1:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [1].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [1].text));
				PlayerPrefs.SetFloat ("MustangSpeed", PlayerPrefs.GetFloat ("MustangSpeed") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [1].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [1].text));
				PlayerPrefs.SetFloat ("CamaroSpeed", PlayerPrefs.GetFloat ("CamaroSpeed") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [1].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [1].text));
				PlayerPrefs.SetFloat ("LambSpeed", PlayerPrefs.GetFloat ("LambSpeed") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse (purchaseAmount [1].text)) {
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - int.Parse (purchaseAmount [1].text));
				PlayerPrefs.SetFloat ("BuggatiSpeed", PlayerPrefs.GetFloat ("BuggatiSpeed") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		default:
			break;
		}
	}
	public void PurchaseButtonResist(){
		// Same flow, using purchaseAmount[2] and each car's Resist key.
		switch(CarSelected){
		case 0:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [2].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [2].text));
				PlayerPrefs.SetFloat ("DodgeResist", PlayerPrefs.GetFloat ("DodgeResist") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 1:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [2].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [2].text));
				PlayerPrefs.SetFloat ("MustangResist", PlayerPrefs.GetFloat ("MustangResist") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [2].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [2].text));
				PlayerPrefs.SetFloat ("CamaroResist", PlayerPrefs.GetFloat ("CamaroResist") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [2].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [2].text));
				PlayerPrefs.SetFloat ("LambResist", PlayerPrefs.GetFloat ("LambResist") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [2].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [2].text));
				PlayerPrefs.SetFloat ("BuggatiResist", PlayerPrefs.GetFloat ("BuggatiResist") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		default:
			break;
		}
	}
	public void PurchaseButtonTurbo(){
		// Same flow, using purchaseAmount[3] and each car's Turbo key.
		switch(CarSelected){
		case 0:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [3].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [3].text));
				PlayerPrefs.SetFloat ("DodgeTurbo", PlayerPrefs.GetFloat ("DodgeTurbo") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 1:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [3].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [3].text));
				PlayerPrefs.SetFloat ("MustangTurbo", PlayerPrefs.GetFloat ("MustangTurbo") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [3].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [3].text));
				PlayerPrefs.SetFloat ("CamaroTurbo", PlayerPrefs.GetFloat ("CamaroTurbo") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse(purchaseAmount [3].text)) {
				PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") - int.Parse(purchaseAmount [3].text));
				PlayerPrefs.SetFloat ("LambTurbo", PlayerPrefs.GetFloat ("LambTurbo") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("coins") >= int.Parse (purchaseAmount [3].text)) {
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - int.Parse (purchaseAmount [3].text));
				PlayerPrefs.SetFloat ("BuggatiTurbo", PlayerPrefs.GetFloat ("BuggatiTurbo") + 0.1f);
				CarProfileSetup(CarSelected);
			} else {
				//animation change
				animLow.Play ("lowbalancemenu");
			}
			break;
		default:
			break;
		}
		
	}
    /// <summary>
    /// Switches to the power roster. Play becomes Back and is made interactable, the two panels
    /// swap, the regular car hides, and the power car at CarSelectedpower shows with its profile.
    /// Setting powershowcase here routes later buy presses to power cars.
    /// </summary>
    public void PowerButton() {
        playButton.interactable = true;
        playButton.image.overrideSprite = BPbutton[1];
        playButton.GetComponentInChildren<Text>().text = "BACK";
        powershowcase = true;
        for (int i = 0; i < powershow.Length - 1; i++)
        {
            powershow[i].SetActive(true);
        }
        for (int i = 0; i < normalshow.Length - 1; i++)
        {
            normalshow[i].SetActive(false);
        }
        cars[CarSelected].SetActive(false);
        carsPower[CarSelectedpower].SetActive(true);
        CarPowerProfileSetup(CarSelectedpower);
    }
    /// <summary>
    /// Steps m forward through the four power cars, wrapping from 3 to 0, shows only that model and
    /// loads its profile.
    /// </summary>
    public void nextCarpower()
    {
        if (m < 3)
        {
            m++;
            CarSelectedpower = m;
        }
        else
        {
            m = 0;
            CarSelectedpower = m;
        }
        for (int i = 0; i < 4; i++)
        {
            if (i == m)
            {
                carsPower[i].SetActive(true);
            }
            else
            {
                carsPower[i].SetActive(false);
            }
        }
        CarPowerProfileSetup(CarSelectedpower);
    }
    /// <summary>
    /// Steps m backward, wrapping from 0 to 3, with the same display and profile load.
    /// </summary>
    public void previousCarpower()
    {
        if (m > 0)
        {
            m--;
            CarSelectedpower = m;
        }
        else
        {
            m = 3;
            CarSelectedpower = m;
        }
        for (int i = 0; i < 4; i++)
        {
            if (i == m)
            {
                carsPower[i].SetActive(true);
            }
            else
            {
                carsPower[i].SetActive(false);
            }
        }
        CarPowerProfileSetup(CarSelectedpower);
    }
    /// <summary>
    /// Loads the power car's stored duration and name. It reuses purchaseButton and PurchasePrice
    /// from the regular roster, showing the price while the car is unowned, and enables
    /// purchaseDUExtra only when owned. Ownership keys are monster, tank, bike and jet for indices
    /// 0 to 3.
    /// </summary>
    void CarPowerProfileSetup(int cpc) {
        switch (cpc)
        {
            case 0:
                timePowerSlider.value = PlayerPrefs.GetFloat("powercar1");
                PowerCarName.text = "INDIAN MONSTER";
                if (PlayerPrefs.GetInt("monster") == 1)
                {
                    purchaseButton.SetActive(false);
                    purchaseDUExtra.interactable = true;
                }
                else {
                    purchaseButton.SetActive(true);
                    PurchasePrice.text = "" + PowerCarPrice[0];
                    purchaseDUExtra.interactable = false;
                }
                break;
            case 1:
                timePowerSlider.value = PlayerPrefs.GetFloat("powercar2");
                PowerCarName.text = "BLOOD WARRIOR";
                if (PlayerPrefs.GetInt("tank") == 1)
                {
                    purchaseButton.SetActive(false);
                    purchaseDUExtra.interactable = true;
                }
                else
                {
                    purchaseButton.SetActive(true);
                    PurchasePrice.text = "" + PowerCarPrice[1];
                    purchaseDUExtra.interactable = false;
                }
                break;
            case 2:
                timePowerSlider.value = PlayerPrefs.GetFloat("powercar3");
                PowerCarName.text = "ZOMBIE KILLER";
                if (PlayerPrefs.GetInt("bike") == 1)
                {
                    purchaseButton.SetActive(false);
                    purchaseDUExtra.interactable = true;
                }
                else
                {
                    purchaseButton.SetActive(true);
                    PurchasePrice.text = "" + PowerCarPrice[2];
                    purchaseDUExtra.interactable = false;
                }
                break;
            case 3:
                timePowerSlider.value = PlayerPrefs.GetFloat("powercar4");
                PowerCarName.text = "JUGGERNAUT";
                if (PlayerPrefs.GetInt("jet") == 1)
                {
                    purchaseButton.SetActive(false);
                    purchaseDUExtra.interactable = true;
                }
                else
                {
                    purchaseButton.SetActive(true);
                    PurchasePrice.text = "" + PowerCarPrice[3];
                    purchaseDUExtra.interactable = false;
                }
                break;
            default:
                break;
        }
        CheckPowerPurchaseButton();
        coinText.text = "" + PlayerPrefs.GetInt("coins");
    }
    void CheckPowerPurchaseButton()
    {
        // Duration caps at 1.0: the upgrade hides when the slider reads "1.0" in invariant format.
        // Otherwise it uses the same tier table; a stored 0.1 gives tier 2 and 750.
        if ((timePowerSlider.value.ToString("F1", System.Globalization.CultureInfo.InvariantCulture)) == ("1.0"))
        {
            purchasePowerButton.SetActive(false);
        }
        else
        {
            purchasePowerButton.SetActive(true);
            pAmount = (timePowerSlider.value * 10);
            FixPurchaseAmount(purchaseAmountpower, pAmount+1);
        }
       
    }
    public void PurchaseButtonDuration()
    {
        // Charges the number in purchaseDurationAmount and adds 0.1 to the power car's duration
        // key, powercar1 to powercar4 for indices 0 to 3, then redraws.
        switch (CarSelectedpower)
        {
            case 0:
                if (PlayerPrefs.GetInt("coins") >= int.Parse(purchaseDurationAmount.text))
                {
                    
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(purchaseDurationAmount.text));
                    PlayerPrefs.SetFloat("powercar1", PlayerPrefs.GetFloat("powercar1") + 0.1f);
                    CarPowerProfileSetup(CarSelectedpower);
                }
                else
                {
                    //animation change
                    animLow.Play("lowbalancemenu");
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("coins") >= int.Parse(purchaseDurationAmount.text))
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(purchaseDurationAmount.text));
                    PlayerPrefs.SetFloat("powercar2", PlayerPrefs.GetFloat("powercar2") + 0.1f);
                    CarPowerProfileSetup(CarSelectedpower);
                }
                else
                {
                    //animation change
                    animLow.Play("lowbalancemenu");
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("coins") >= int.Parse(purchaseDurationAmount.text))
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(purchaseDurationAmount.text));
                    PlayerPrefs.SetFloat("powercar3", PlayerPrefs.GetFloat("powercar3") + 0.1f);
                    CarPowerProfileSetup(CarSelectedpower);
                }
                else
                {
                    //animation change
                    animLow.Play("lowbalancemenu");
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("coins") >= int.Parse(purchaseDurationAmount.text))
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(purchaseDurationAmount.text));
                    PlayerPrefs.SetFloat("powercar4", PlayerPrefs.GetFloat("powercar4") + 0.1f);
                    CarPowerProfileSetup(CarSelectedpower);
                }
                else
                {
                    //animation change
                    animLow.Play("lowbalancemenu");
                }
                break;
            default:
                break;
        }
    }
    public void Quit() {
        Application.Quit();
    }
    /// <summary>
    /// Opens the spinner panel and turns Play into an interactable Back. PlayButton's spinner
    /// branches close it again.
    /// </summary>
    public void SpinnerButton() {
        playButton.interactable = true;
        spinnerObject.SetActive(true);
        spinnerstatus = true;
        playButton.image.overrideSprite = BPbutton[1];
        playButton.GetComponentInChildren<Text>().text = "BACK";
    }

    /// <summary>
    /// Buys whatever is on screen: the regular car when the power roster is hidden, otherwise the
    /// power car. It sets the owned flag, subtracts the parsed PurchasePrice, and redraws, which
    /// hides the buy button and unlocks Play or the extras.
    /// </summary>
    public void CarpurchaseButton() {
        if (!powershowcase)
        {
            if (PlayerPrefs.GetInt("coins") >= int.Parse(PurchasePrice.text))
            {
                switch (CarSelected)
                {
                    case 0:
                        break;
                    case 1:
                        PlayerPrefs.SetInt("MustangPurchased", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("CamaroPurchased", 1);
                        break;
                    case 3:
                        PlayerPrefs.SetInt("LambPurchased", 1);
                        break;
                    case 4:
                        PlayerPrefs.SetInt("BuggatiPurchased", 1);
                        break;
                    default:
                        break;
                }
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(PurchasePrice.text));
                CarProfileSetup(CarSelected);
            }
            else
            {
                //animation change
                animLow.Play("lowbalancemenu");
            }
        }
        else {
            if (PlayerPrefs.GetInt("coins") >= int.Parse(PurchasePrice.text))
            {
                switch (CarSelectedpower)
                {
                    case 0:
                        break;
                    case 1:
                        PlayerPrefs.SetInt("tank", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("bike", 1);
                        break;
                    case 3:
                        PlayerPrefs.SetInt("jet", 1);
                        break;
                    default:
                        break;
                }
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(PurchasePrice.text));
                CarPowerProfileSetup(CarSelectedpower);
            }
            else {
                //animation change
                animLow.Play("lowbalancemenu");
            }
        }
    }
    public void SkipButton()
    {
        // Skipping a mission costs 3 diamonds. It advances MissionCount, raises NewMission, and
        // has the object tagged Mission and the shop reload their data. Without 3 diamonds, the
        // shop's diamond screen opens instead. Example: 10 diamonds leave 7.
        if (PlayerPrefs.GetInt("diamond") >= 3)
        {
            PlayerPrefs.SetInt("MissionCount", PlayerPrefs.GetInt("MissionCount") + 1);
            PlayerPrefs.SetInt("NewMission", 1);
            PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") - 3);
            GameObject.FindGameObjectWithTag("Mission").GetComponent<MissionScript>().SetALL();
            shop.SetData();
        }
        else
        {
            shop.DaimondButton();
        }
    }
	IEnumerator countAD(){
		// Measures with realtimeSinceStartup so timeScale does not stretch the wait. It yields
		// once per frame for about two seconds, then ends.
		float waitTime = Time.realtimeSinceStartup + 2.0f;   
		while( Time.realtimeSinceStartup < waitTime){
			yield return 0;
		}
	}
    public void AutoclickGo() {
        // Uses the AutoClick reference fetched in Start, so it must not be called before Start has
        // run.
        auto.go = true;
    }

}

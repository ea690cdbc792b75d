/*
 * Drives the player's car in a lane-based endless run. It steers among five lane centres with
 * buttons, or freely by tilt, and eases forward speed toward a target built from the selected
 * car's saved stats. It also casts rays around the car to ram, destroy or shove traffic and police
 * cars. Update runs the run clock and distance, adds time at each 1000-metre checkpoint, and runs
 * the turbo and power-car timers that override the target speed. Trigger pickups feed coins,
 * energy and power cars, and kill, coin and checkpoint counts feed the active mission objects.
 * When the car stalls, a paid-continue countdown runs on real time; if it is not bought, a results
 * screen adds coins and totals to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Inspector arrays are used by position: cars by the saved "cars" choice, and powerCar 0 to 3 for
/// the four power cars. missionObj 0 to 2 holds the checkpoint, coin and destroy missions, and
/// turboeffect 0 is shared by turbo and power cars while 1 is turbo only. firstbuybutton 0 to 3
/// holds the pre-run purchases.
/// </summary>
public class CarMovement : MonoBehaviour {

	/// <summary>
	/// Sideways speed while a lane button is held: -5 or 5 units per second, and 0 after release.
	/// </summary>
	public float moveSpeed;
	/// <summary>
	/// Forward speed handed to sidepropsmove. It is negative while moving and eases toward
	/// finalSpeed each frame. Its magnitude drives distance and the stall check.
	/// </summary>
	public float currentSpeed;
	/// <summary>
	/// longpress means a button is held and the car slides; click means it was released and the car
	/// eases to curpos. The press and release handlers always set the two opposite each other.
	/// </summary>
	bool longpress;
	bool click;
	/// <summary>
	/// Target x of the lane the car settles into after release: -2.8, -1.4, 0, 1.4 or 2.8, with
	/// lanes 1.4 apart.
	/// </summary>
	public float curpos;
	float angle;

	public Transform carChild;
	Quaternion newRotation;

	public GameObject[] pressHelicopter;

	/// <summary>
	/// Targets built by CarProfileSetup. finalSpeed and finalTurbo are negative like currentSpeed,
	/// and finalAcc is the speed change per second. finalResist is the speed the car drops to after
	/// ramming without turbo.
	/// </summary>
	public float finalSpeed;
	public float finalAcc;
	public float finalResist;
	public float finalTurbo;

	/// <summary>
	/// clicked gates the one-lane steps in OnLeftClick and OnRightClick. leftClicked and
	/// rightClicked keep one direction from starting while the other is held.
	/// </summary>
	bool clicked;
	bool leftClicked;
	bool rightClicked;

	public GameObject[] cars;

	public bool turboOn;

	public bool startRun;

	/// <summary>
	/// Metres since the last checkpoint, reset whenever it passes 1000; mainDist keeps the
	/// whole-run total.
	/// </summary>
	public float dist;

	float turboOnCounter;
	float powerOnCounter;
	public GameObject[] powerCar;
	bool setPowerCar;
	public Text DistText;
	/// <summary>
	/// Seconds left on the run clock. limitTime is the time added at the next checkpoint: it starts
	/// at 25 and drops by 5 per checkpoint, down to Level.
	/// </summary>
	public float timeGO;
	float limitTime;

	public Slider distSlider;
	public Slider TimeSlider;
	public Text TimeText;

	public GameObject taptostart;

	public bool magnet;

	public GameObject coinEffect;
	/// <summary>
	/// Pools of ten inactive effect objects each, filled in Start. A pickup shows the first idle
	/// one, and nothing shows if all ten are busy.
	/// </summary>
	List<GameObject> coinEffectList;

	public GameObject energyEffect;
	List<GameObject> energyEffectList;



	/// <summary>
	/// Energy pickups collected toward turbo; reaching 3 starts it, and the end of turbo sets it
	/// back to 0.
	/// </summary>
	int EnergyCount;
	[HideInInspector]
	public int coinCount;

	public GameObject[] turboeffect;

	public Image energyImage;
	public Sprite[] energySprite;



	public bool powerCarOn;
	int powerCarIndex;

	/// <summary>
	/// Running distances behind the mission counters: the whole run, the centre band, and the left
	/// and right edges. Each is cast to int into its mission field.
	/// </summary>
	float mainDist;
	float centerdist;
	float leftdist;
	float rightdist;

	[HideInInspector]
	public int missionDistance;
	[HideInInspector]
	public int missionCenterDistance;
	[HideInInspector]
	public int missionLeftDistance;
	[HideInInspector]
	public int missionRightDistance;
	[HideInInspector]
	public int missionkill;
	[HideInInspector]
	public int missionboostkill;
	[HideInInspector]
	public int missionmonsterkill;
	[HideInInspector]
	public int missiontankkill;
	[HideInInspector]
	public int missionbikekill;
	[HideInInspector]
	public int missionjetkill;
	[HideInInspector]
	public int missioncheckpointCount;
	[HideInInspector]
	public bool missiontankon;
	[HideInInspector]
	public bool missionmonsteron;
	[HideInInspector]
	public bool missionbikeon;
	[HideInInspector]
	public bool missionjeton;




	public Text coinText;
	public GameObject[] missionObj;

	public GameObject[] leftrightbutton;

	public GameObject purchase_start;

	public GameObject Restart;

	public Sprite[] resultstatus;
	public Image resultImage;
	public Text[] reslutStatusTExt ;

	public GameObject spark;
	/// <summary>
	/// Pool of ten sparks. A used spark is moved to the hit point and parented to the hit car, so
	/// it travels with it.
	/// </summary>
	public List<GameObject> sparkList;

	public Image powerCarfirst;
	public Sprite[] powerCarfirstSprite;
	int powercarfirstintvalue;
	bool coindouble;
	public bool boost;
	bool powerboost;
	public Button[] firstbuybutton;

	public Animator infoAnim;
	public Text energyinfo;
	public Animator checkinfoAnim;

	/// <summary>
	/// Kill count that brings in the press helicopters. It is picked in Start from 5 to 9, because
	/// the integer Random.Range excludes its upper bound.
	/// </summary>
	public int liveTelecast;
	public bool liveOn;

	public Button[] controller;
	int countController;
	public Transform livePlate;

	float liveCount;
	int monster;
	int bike;
	int jet;
	int tank;
	public GameObject pauseObj;
	/// <summary>
	/// Length in seconds of the current power car: 10 plus that car's saved stat times 10, cut to
	/// an int. A stat of 0.5 gives 15.
	/// </summary>
	int powerTimeLimit;
	AudioSource  audio;
	public AudioClip checkpointClip;
	public AudioClip turboClip;

	AudioSource myAudio;


	public GameObject explosionTank;

	int Level;

	/// <summary>
	/// Coin price of the next continue. cont_count counts stalls in this run and multiplies the
	/// base price.
	/// </summary>
	int pricetocontinue;
	public Text continue_count;
	public GameObject continue_Obj;
	public GameObject noADs;
	public Animator lowbalaance;
	public Text pricetocon;
	int cont_count;
	bool VRStatus;
	Vector3 dir;
	/// <summary>
	/// Yaw angle for tilt steering: the clamped tilt times 30.
	/// </summary>
	float value;

	public GameObject[] cam;

	public GameObject TutObj;
	bool pauseDone;
	public Image goImage;
	public Sprite[] goSprite;
	public GameObject helper;

	void Awake(){
		// Lowers the volume of the AudioSource on the object tagged Theme, which must exist when
		// this scene loads.
		GameObject.FindGameObjectWithTag ("Theme").GetComponent<AudioSource> ().volume = 0.2f;
	}

	// Use this for initialization
	void Start () {



		// A saved VR value of 0 selects tilt steering. The first camera is used, the lane button
		// images turn clear, and the animator on the first child of the object tagged mycar is
		// disabled.
		if (PlayerPrefs.GetInt ("VR") == 0) {
			VRStatus = true;
			cam [0].SetActive(true);
			cam [1].SetActive(false);
			controller[0].image.color=Color.clear;
			controller[1].image.color=Color.clear;
			GameObject.FindGameObjectWithTag ("mycar").transform.GetChild (0).GetComponent<Animator> ().enabled = false;
		} else {
			VRStatus = false;
		}




		// The main camera's source plays the one-shot checkpoint and turbo clips; this object's
		// own source is the engine sound whose pitch follows speed.
		audio = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ();
		myAudio = GetComponent<AudioSource> ();
		liveTelecast = UnityEngine.Random.Range (5, 10);
		sparkList = new List<GameObject> ();
		// All three pools are filled here, before any crash or pickup can reach Sensor or
		// OnTriggerEnter, which index them.
		for (int i = 0; i < 10; i++) {
			GameObject _spark = Instantiate (spark);
			_spark.SetActive (false);
			sparkList.Add (_spark);
		}

		coinEffectList = new List<GameObject> ();
		for (int i = 0; i < 10; i++) {
			GameObject _coin = Instantiate (coinEffect);
			_coin.SetActive (false);
			coinEffectList.Add (_coin);
		}

		energyEffectList = new List<GameObject> ();
		for (int i = 0; i < 10; i++) {
			GameObject _energy = Instantiate (energyEffect);
			_energy.SetActive (false);
			energyEffectList.Add (_energy);
		}

		// Sets quality level 4, applying expensive changes at once.
		QualitySettings.SetQualityLevel (4,true);

		// The profile must exist before TaptoStart, which lowers finalSpeed by 5 for a bought
		// power car.
		CarProfileSetup ();
		cars [PlayerPrefs.GetInt ("cars")].SetActive (true);

		SetTimeLimit ();

		limitTime = 25;
		timeGO = limitTime;

		Setmissionvalue ();
	
		SetPOwerCarfirstBuy ();
	}

	/// <summary>
	/// Level is half the sum of the selected car's speed, acceleration and turbo stats, each times
	/// 10, cast to int, plus a per-car offset of 2, 2, 2, -1 or 0. With stats 0.5, 0.3 and 0.4: (5
	/// + 3 + 4) / 2 = 6, plus 2 gives 8, so checkpoints never add less than 8 seconds. A car index
	/// outside 0 to 4 leaves Level at 0.
	/// </summary>
	void SetTimeLimit(){
		switch (PlayerPrefs.GetInt ("cars")) {
		case 0:
			Level = (int)((PlayerPrefs.GetFloat ("DodgeSpeed") * 10 + PlayerPrefs.GetFloat ("DodgeAcc") * 10 + PlayerPrefs.GetFloat ("DodgeTurbo") * 10) / 2)+2;
			break;
		case 1:
			Level = (int)((PlayerPrefs.GetFloat ("MustangSpeed") * 10 + PlayerPrefs.GetFloat ("MustangAcc") * 10 + PlayerPrefs.GetFloat ("MustangTurbo") * 10) / 2)+2;
			break;
		case 2:
			Level = (int)((PlayerPrefs.GetFloat ("CamaroSpeed") * 10 + PlayerPrefs.GetFloat ("CamaroAcc") * 10 + PlayerPrefs.GetFloat ("CamaroTurbo") * 10) / 2)+2;
			break;
		case 3:
			Level = (int)((PlayerPrefs.GetFloat ("LambSpeed") * 10 + PlayerPrefs.GetFloat ("LambAcc") * 10 + PlayerPrefs.GetFloat ("LambTurbo") * 10) / 2)-1;
			break;
		case 4:
			Level = (int)((PlayerPrefs.GetFloat ("BuggatiSpeed") * 10 + PlayerPrefs.GetFloat ("BuggatiAcc") * 10 + PlayerPrefs.GetFloat ("BuggatiTurbo") * 10) / 2)+0;
			break;
		}
	}






	/// <summary>
	/// Called for every destroyed car. The first kill that reaches liveTelecast starts the live
	/// bonus; liveOn is never cleared in this class, so that happens once per run. An active
	/// destroy mission then rechecks itself.
	/// </summary>
	public void SetMissionKill(){
		missionkill++;
		if (missionkill >= liveTelecast && !liveOn) {
			liveOn = true;
			LiveTelecast ();
		}

		if (missionObj [2].activeInHierarchy) {
			missionObj [2].GetComponent<DestroyMission> ().CheckingMission ();
		}
	}
	/// <summary>
	/// Every coin gain during the run comes through here, so the label and an active coin mission
	/// stay in step with coinCount.
	/// </summary>
	public void SetCoinText(){
		coinText.text = ""+coinCount;

		if (missionObj [1].activeInHierarchy) {
			missionObj [1].GetComponent<CoinsMission> ().CheckingMission ();
		}
	}
	/// <summary>
	/// Zeroes the mission counters before the run starts.
	/// </summary>
	void Setmissionvalue(){
		missionDistance = 0;
		missionLeftDistance = 0;
		missionRightDistance = 0;
		missionkill = 0;
		missionboostkill = 0;
		missionmonsterkill = 0;
		missiontankkill = 0;
		missionbikekill = 0;
		missionjetkill = 0;
		missioncheckpointCount = 0;
	}

	/// <summary>
	/// Builds the targets from the selected car's saved stats, each multiplied by 10. A speed stat
	/// of 0.5 gives finalSpeed -16 - 5 = -21, an acceleration stat of 0.3 gives finalAcc 2 + 3 = 5
	/// per second, and a turbo stat of 0.4 gives finalTurbo -34. Calling it again restores normal
	/// speed after the clock, turbo or a power car changed finalSpeed. An index outside 0 to 4
	/// leaves all four values unchanged.
	/// </summary>
	public void CarProfileSetup(){
		switch (PlayerPrefs.GetInt ("cars")) {
		case 0:
			finalSpeed = -16 - (PlayerPrefs.GetFloat ("DodgeSpeed") * 10);
			finalAcc = 2 + (PlayerPrefs.GetFloat ("DodgeAcc") * 10);
			finalResist = 3 + (PlayerPrefs.GetFloat ("DodgeResist") * 10);
			finalTurbo = -30 - (PlayerPrefs.GetFloat ("DodgeTurbo") * 10);
			break;
		case 1:
			finalSpeed = -16 - (PlayerPrefs.GetFloat ("MustangSpeed") * 10);
			finalAcc = 2 + (PlayerPrefs.GetFloat ("MustangAcc") * 10);
			finalResist = 3 + (PlayerPrefs.GetFloat ("MustangResist") * 10);
			finalTurbo = -30 - (PlayerPrefs.GetFloat ("MustangTurbo") * 10);
			break;
		case 2:
			finalSpeed = -16 - (PlayerPrefs.GetFloat ("CamaroSpeed") * 10);
			finalAcc = 2 + (PlayerPrefs.GetFloat ("CamaroAcc") * 10);
			finalResist = 3 + (PlayerPrefs.GetFloat ("CamaroResist") * 10);
			finalTurbo = -30 - (PlayerPrefs.GetFloat ("CamaroTurbo") * 10);
			break;
		case 3:
			finalSpeed = -16 - (PlayerPrefs.GetFloat ("LambSpeed") * 10);
			finalAcc = 2 + (PlayerPrefs.GetFloat ("LambAcc") * 10);
			finalResist = 3 + (PlayerPrefs.GetFloat ("LambResist") * 10);
			finalTurbo = -30 - (PlayerPrefs.GetFloat ("LambTurbo") * 10);
			break;
		case 4:
			finalSpeed = -16 - (PlayerPrefs.GetFloat ("BuggatiSpeed") * 10);
			finalAcc = 2 + (PlayerPrefs.GetFloat ("BuggatiAcc") * 10);
			finalResist = 3 + (PlayerPrefs.GetFloat ("BuggatiResist") * 10);
			finalTurbo = -30 - (PlayerPrefs.GetFloat ("BuggatiTurbo") * 10);
			break;
		}
	}

	/// <summary>
	/// Counts above 3 show the last sprite, so energySprite needs an entry for every count from 0 to 3.
	/// A count of 0 shows the sprite with no info text change.
	/// </summary>
	void EnergyImage(int e){
		if (e == 1) {
			energyinfo.text = "2 MORE";
		} else if (e == 2) {
			energyinfo.text = "1 MORE";
		}else if (e == 3) {
			energyinfo.text = "DESTROY ALL";
			// The turbo sound plays on the third pickup; switching turbo on is left to the caller.
			audio.PlayOneShot (turboClip);
		}
		// The info animation replays on every call, including the reset to 0 when turbo ends.
		infoAnim.Play ("more2anim");

		energyImage.overrideSprite = energySprite [Mathf.Min (e, 3)];
	}

	// Update is called once per frame
	void Update () {
		// While paused, tilt drives the menu. A clamped x of about 0.49 or more (0.49 × 60 > 29)
		// resumes while the pause panel shows, and the opposite tilt goes home. The helper rotates
		// to show the tilt.
		if (pauseDone) {
			if (pauseObj.activeSelf && Mathf.Clamp (Input.acceleration.x, -1.0f, 1.0f) * 60 > 29) {
				Resume ();
			}
			if(Mathf.Clamp (Input.acceleration.x, -1.0f, 1.0f) * 60 < -29){
				HomeButton ();
			}
			helper.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Clamp (Input.acceleration.x, -1.0f, 1.0f) * -60f));
		}
		// This block runs only during an active run. Speed easing, engine pitch, sensors and
		// steering below it run every frame regardless.
		if (startRun) {
			timeGO -= Time.deltaTime;
			TimeSlider.value = timeGO;
			TimeText.text = timeGO.ToString ("F0")+"\"";
			// When the clock runs out the target becomes 0 and the car slows at finalAcc per
			// second. The run ends only once it nearly stops, so a checkpoint reached while
			// coasting still counts.
			if (timeGO < 0) {
				
				timeGO = 0;
				finalSpeed = 0;
			}
			// At a checkpoint the time to add shrinks by 5 seconds from 25, down to Level, and is
			// added to what remains. With 7 seconds left at the first checkpoint, timeGO becomes
			// 20 + 7 = 27, and the slider is rescaled to that.
			if (dist > 1000) {
				limitTime = limitTime - 5;
				if (limitTime < Level) {
					limitTime = Level;
				}
				 
				timeGO = limitTime+timeGO;
				dist = 0;

				TimeSlider.maxValue = timeGO;
				TimeSlider.value = TimeSlider.maxValue;

				// If the clock had already run out, rebuilding the profile lets the car speed up
				// again.
				if (finalSpeed == 0) {
					CarProfileSetup ();
				}
				checkinfoAnim.Play ("checkpointanim");

				missioncheckpointCount++;
				if (missionObj [0].activeInHierarchy) {
					missionObj [0].GetComponent<CheckpointMission> ().CheckingMission ();
				}

				audio.PlayOneShot (checkpointClip);

			}


			// While the live bonus is on and its plate is shown, staying within 0.1 units of the
			// plate's x builds up time. Every 0.3 seconds of it earns one coin, with a pooled coin
			// effect at the plate.
			if (liveOn) {
				if (livePlate.gameObject.activeInHierarchy) {
					if (Mathf.Abs (transform.position.x - livePlate.position.x) < 0.1f) {
						liveCount += Time.deltaTime;
						if (liveCount > 0.3f) {
							liveCount = 0;

							for (int i = 0; i < coinEffectList.Count; i++) {
								if (!coinEffectList [i].activeInHierarchy) {
									coinEffectList [i].transform.position = livePlate.position;
									coinEffectList [i].SetActive (true);
									break;
								}
							}
							coinCount++;
							SetCoinText ();
						}
					}
				}
			}

			// Converts speed to metres: |speed| × 9 / 3600 × 1000 per second, which is |speed| ×
			// 2.5. At speed -20 and a 0.02-second frame: 20 × 9 = 180, × 0.02 / 3600 = 0.001, ×
			// 1000 = 1 metre. The same amount feeds the checkpoint, total and lane-band distances.
			dist += Mathf.Abs (currentSpeed) * 9 * ((Time.deltaTime / 3600)) * 1000;

			mainDist += Mathf.Abs (currentSpeed) * 9 * ((Time.deltaTime / 3600)) * 1000;
				missionDistance = (int)mainDist; 


				// The edge bands start at x 0.6 and -0.6, while the centre band runs from -0.7 to
				// 0.7. So x between 0.6 and 0.7, or between -0.7 and -0.6, counts toward both an
				// edge and the centre.
				if (transform.position.x >= 0.6f) {
					rightdist += Mathf.Abs (currentSpeed) * 9 * ((Time.deltaTime / 3600)) * 1000;
					missionRightDistance = (int)rightdist; 

				}
				if (transform.position.x <= -0.6f) {
					leftdist += Mathf.Abs (currentSpeed) * 9 * ((Time.deltaTime / 3600)) * 1000;
					missionLeftDistance = (int)leftdist; 

				}
				if (transform.position.x < 0.7f) {
					if (transform.position.x > -0.7f) {
						centerdist += Mathf.Abs (currentSpeed) * 9 * ((Time.deltaTime / 3600)) * 1000;
						missionCenterDistance = (int)centerdist; 

					}
				}


			
			DistText.text = dist.ToString ("F0") + " meters";
			// The slider gets the distance rounded to a whole number through its "F0" text.
			distSlider.value = int.Parse (dist.ToString ("F0"));
			// A near-zero speed ends the run: the continue price is set and the six-second
			// countdown starts by name. startRun then turns off, so the clock, distance and this
			// check stop.
			if (Mathf.Abs (currentSpeed) < 0.1f) {
				ChangePrice ();
				continue_Obj.SetActive (true);
				StartCoroutine ("countCont");
				myAudio.pitch = 0.1f;

				startRun = false;
			}

			// Turbo holds both speeds at finalTurbo every frame for 10 seconds, overriding the
			// easing below. At 8 seconds the turbo effects go off, except the shared one while a
			// power car still uses it. At 10 seconds energy resets to 0, and the normal profile
			// returns unless a power car is running, which restores it itself.
			if (turboOn) {
				finalSpeed = finalTurbo;
				currentSpeed = finalTurbo;
				turboOnCounter += Time.deltaTime;
				if (turboOnCounter > 8) {
					if (!powerCarOn) {
						turboeffect [0].SetActive (false);
					}
					turboeffect [1].SetActive (false);
				}
				if (turboOnCounter > 10) {
					turboOn = false;
					turboOnCounter = 0;
					EnergyCount = 0;
					EnergyImage (EnergyCount);
					if (!powerCarOn) {
						CarProfileSetup ();
					}
				}
			}
			// Two seconds before powerTimeLimit the power model swaps back to the chosen car and
			// its kill flags clear. One second before, the lane buttons return, which the jet
			// hides. At the limit the profile is restored unless turbo still holds the speed. With
			// a limit of 15 these steps fall at 13, 14 and 15 seconds, and the earlier steps
			// repeat each frame until the end.
			if (powerCarOn) {
				powerOnCounter += Time.deltaTime;
				if (powerOnCounter > powerTimeLimit-2) {
					if (!turboOn) {
						turboeffect [0].SetActive (false);
					}
					missionmonsteron = false;
					missionbikeon = false;
					missiontankon = false;
					missionjeton = false;
					powerCar [powerCarIndex].SetActive (false);
					cars [PlayerPrefs.GetInt ("cars")].SetActive (true);
				}
				if (powerOnCounter > powerTimeLimit-1) {
					leftrightbutton[0].SetActive(true);
					leftrightbutton[1].SetActive(true);
				}
				if (powerOnCounter > powerTimeLimit) {
					powerCarOn = false;
					powerOnCounter = 0;
					if (!turboOn) {
						CarProfileSetup ();
					}
				}
			}

		}


		// Engine pitch is current over target speed minus 0.2, so cruising at target gives 0.8. A
		// rammed car at -7 with target -21 gives 7 / 21 - 0.2, about 0.13. A zero target mutes it
		// instead of dividing by zero.
		if (finalSpeed == 0) {
			myAudio.pitch = 0;
		} else {
			myAudio.pitch = currentSpeed / finalSpeed - 0.2f;
		}


		// Obstacle rays run every frame, including before the run starts and after it ends.
		Sensor ();

		// Tilt steering moves the car sideways at up to turningspeed units per second and keeps x
		// within ±2.7. It also turns the first child up to 30 degrees of yaw to match the tilt.
		if (VRStatus && startRun) {

			dir.x = Mathf.Clamp (Input.acceleration.x, -1.0f, 1.0f);
			dir *= Time.deltaTime;
			transform.Translate (dir * turningspeed);

			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -2.7f, 2.7f), transform.position.y, transform.position.z);
			value = Mathf.Clamp (Input.acceleration.x, -1.0f, 1.0f) * 30;

			transform.GetChild (0).rotation = Quaternion.Euler (new Vector3 (0f, Mathf.Clamp (value, -30.0f, 30.0f), 0f));

		} 

		else {

			// While a button is held, the car slides at moveSpeed. clicked is true only in the
			// half gap just past a lane centre in the direction of travel: moving left at x -0.3
			// (past lane 0) sets it, and at -0.9 clears it.
			if (longpress) {

			
				transform.Translate (new Vector3 (moveSpeed * Time.deltaTime, 0, 0));
			
				if (moveSpeed < 0) {
				


					if (transform.position.x < -1.4f) {
						if (transform.position.x >= -2.1f) {
							clicked = true;
						} else {
							clicked = false;
						}
					} else if (transform.position.x < 0f) {
						if (transform.position.x >= -0.7) {
							clicked = true;
						} else {
							clicked = false;
						}
					} else if (transform.position.x < 1.4f) {
						if (transform.position.x >= 0.7f) {
							clicked = true;
						} else {
							clicked = false;
						}
					} else if (transform.position.x < 2.7f) {
						if (transform.position.x >= 2.1) {
							clicked = true;
						} else {
							clicked = false;
						}
					} else {
						clicked = false;
					}
				} else {
				

					if (transform.position.x >= -2.7f && transform.position.x < -2.1f) {
						clicked = true;
					} else if (transform.position.x >= -1.4f && transform.position.x < -0.7) {
						clicked = true;
					} else if (transform.position.x >= 0f && transform.position.x < 0.7f) {
						clicked = true;
					} else if (transform.position.x >= 1.4f && transform.position.x < 2.1) {
						clicked = true;
					} else {
						clicked = false;
					}

				}
				// curpos becomes the nearest lane centre, with bands split halfway between lanes;
				// x 1.0 falls in 0.7 to 2.1 and gives 1.4.
				if (transform.position.x < -2.1f) {
				
					curpos = -2.8f;

				} else if (transform.position.x >= -2.1f && transform.position.x < -0.7f) {
					curpos = -1.4f;

				} else if (transform.position.x >= -0.7f && transform.position.x < 0.7f) {
					curpos = 0f;

				} else if (transform.position.x >= 0.7f && transform.position.x < 2.1f) {
					curpos = 1.4f;

				} else if (transform.position.x > 2.1f) {
					curpos = 2.8f;

				}

			
				// Passing ±2.9 ends the hold and its lean animation even while the button stays
				// down.
				if (transform.position.x > 2.9f || transform.position.x < -2.9f) {
				
					longpress = false;
				
					if (transform.position.x > 2.9f) {
						carChild.GetComponent<Animator> ().SetBool ("rightlong", false);
					} else {
						carChild.GetComponent<Animator> ().SetBool ("leftlong", false);
					}
				}

			}

			// After release the car eases toward curpos. SmoothStep with t 0.2 gives 3 × 0.04 − 2
			// × 0.008 = 0.104, so each frame covers about 10 percent of the remaining gap, and z
			// is pinned to -5.
			if (click) {
			
				transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x, curpos, 0.2f), transform.position.y, -5);
			
			}


		}

		// Speed moves toward finalSpeed by finalAcc per second and stops changing within 0.01 of
		// it. With finalAcc 5, recovering from -7 to -21 takes about 2.8 seconds.
		if (Mathf.Abs (currentSpeed - finalSpeed) > 0.01f) {
			if (currentSpeed > finalSpeed) {
				currentSpeed -= Time.deltaTime * finalAcc;
			} else {
				currentSpeed += Time.deltaTime * finalAcc;
			}
		}
			

		// sidepropsmove.speed is a static field through which the current speed is handed to the
		// scrolling scenery.
		sidepropsmove.speed = currentSpeed;

	}
	/// <summary>
	/// Starts a held left slide unless right is already held. clicked resets, so a lane step needs
	/// the car to reach a qualifying band again, and each accepted press counts toward hiding the
	/// control hints.
	/// </summary>
	public void LeftPress(){
		if (!rightClicked) {
			
			leftClicked = true;
			clicked = false;

			moveSpeed = -5;
			click = false;
			longpress = true;
			carChild.GetComponent<Animator> ().SetBool ("leftlong", true);
			TutUI ();
		}
	}
	/// <summary>
	/// From the fourth accepted press the lane button images turn clear; the counter stops at 5.
	/// </summary>
	void TutUI(){
		if (countController < 5) {
			countController++;
			if (countController > 3) {
				controller [0].image.color = Color.clear;
				controller [1].image.color = Color.clear;
			}
		}
	}

	/// <summary>
	/// Release stops the sideways slide and hands the car to the lane easing in Update.
	/// </summary>
	public void NoLeftPress(){
		leftClicked = false;
		moveSpeed = 0;
		click = true;
		longpress = false;
		carChild.GetComponent<Animator> ().SetBool ("leftlong", false);
	}
	public void RightPress(){
		if (!leftClicked) {
			rightClicked = true;
			clicked = false;

			moveSpeed = 5;
			click = false;
			longpress = true;
			carChild.GetComponent<Animator> ().SetBool ("rightlong", true);
			TutUI ();
		}
	}
	public void NoRightPress(){
		rightClicked = false;
		moveSpeed = 0;
		click = true;
		longpress = false;
		carChild.GetComponent<Animator> ().SetBool ("rightlong", false);
	}

	/// <summary>
	/// Moves the target one lane left only if clicked was set during the hold and curpos is above
	/// -2.2, so at -2.8 it stays.
	/// </summary>
	public void OnLeftClick(){
		if (curpos < 2.9f && curpos > -2.2f && clicked) {
			curpos -= 1.4f;

		}
	}
	/// <summary>
	/// From 1.4 the target becomes 2.8; at 2.8 it stays because 2.8 is not below 2.1.
	/// </summary>
	public void OnRightClick(){
		if (curpos < 2.1f && curpos > -2.9f && clicked) {
			curpos += 1.4f;
		}
	}



	/// <summary>
	/// Sensor geometry in local units: front rays start frontSensorStartPoint ahead, side-front
	/// rays are offset frontSensorSideDist sideways, and the front ray lengths are sensorLength
	/// minus 1.6 or 1.8.
	/// </summary>
	public float sensorLength = 5f;
	public float frontSensorStartPoint = 2.5f;
	public float backSensorStartPoint = -2.5f;
	public float frontSensorSideDist = 5f;
	public float frontSensorAngle = 30f;
	public float sidewaysSensorLength = 5f;
	float heightfromground = 0.29f;
	public float turningspeed = 10;

	/// <summary>
	/// Casts rays around the car and reacts only to hits tagged trafficcar or policecar. A front
	/// hit during turbo or a power car destroys the other car for a coin and one kill; otherwise it
	/// pushes the other car and slows this one. Diagonal and side rays shove cars one lane aside at
	/// side speed 8. Each kill is credited to one counter, checked in order: turbo, monster, tank,
	/// bike, jet.
	/// </summary>
	void Sensor(){
		
		Vector3 sensorStartPos;

		RaycastHit hit;

		// Diagonal directions are forward turned by ±frontSensorAngle, 30 degrees by default,
		// about the car's up axis.
		Vector3 frontRightSensorDir = Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward ;

		Vector3 frontLeftSensorDir = Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward;


		sensorStartPos = transform.position;
		sensorStartPos += transform.forward*frontSensorStartPoint;
		//Front center sensor
		if (Physics.Raycast (sensorStartPos,transform.forward,out hit,sensorLength-1.6f)) {
			// Road hits are skipped; other tags are only drawn in the editor.
			if (hit.transform.tag != "road") {
				Debug.DrawLine (sensorStartPos, hit.point,Color.red);
				if (hit.transform.tag == "trafficcar") {
				
					// A kill gives a coin, destroys the car through its own Destroy method and
					// bumps one counter. SetMissionKill may then start the live bonus and rechecks
					// the destroy mission.
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						// A ram without turbo gives the other car a fifth of this car's speed (4
						// at speed -20) and shifts its pos by 0.5 toward zero. This car drops to
						// -finalResist, and Update eases it back to finalSpeed.
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().speed += Mathf.Abs (currentSpeed) / 5;
						if (hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos > 0) {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos -= 0.5f;
						} else {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos += 0.5f;
						}
						currentSpeed = -finalResist;

						// The first idle spark is used; with all ten active, no spark appears.
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
					}

				}
				// Police cars get the same two outcomes through their PoliceCar component.
				if (hit.transform.tag == "policecar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<PoliceCar> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						hit.transform.gameObject.GetComponent<PoliceCar> ().speed += Mathf.Abs (currentSpeed) / 5;
						if (hit.transform.gameObject.GetComponent<PoliceCar> ().pos > 0) {
							hit.transform.gameObject.GetComponent<PoliceCar> ().pos -= 0.5f;
						} else {
							hit.transform.gameObject.GetComponent<PoliceCar> ().pos += 0.5f;
						}
						currentSpeed = -finalResist;

						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
					}
				}
			}
		}

		// Front right side sensor
		sensorStartPos += transform.right*frontSensorSideDist;

		if (Physics.Raycast (sensorStartPos,transform.forward,out hit,sensorLength-1.8f)) {
			if (hit.transform.tag != "road") {
				Debug.DrawLine (sensorStartPos, hit.point,Color.white);

				if (hit.transform.tag == "trafficcar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().speed += Mathf.Abs (currentSpeed) / 5;
						if (hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos > 0) {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos -= 0.5f;
						} else {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos += 0.5f;
						}
						currentSpeed = -finalResist;

						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
					}
				}
				if (hit.transform.tag == "policecar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<PoliceCar> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						hit.transform.gameObject.GetComponent<PoliceCar> ().speed += Mathf.Abs (currentSpeed) / 5;
						if (hit.transform.gameObject.GetComponent<PoliceCar> ().pos > 0) {
							hit.transform.gameObject.GetComponent<PoliceCar> ().pos -= 0.5f;
						} else {
							hit.transform.gameObject.GetComponent<PoliceCar> ().pos += 0.5f;
						}
						currentSpeed = -finalResist;
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
					}
				}
			}
		}
		// front right angle sensor
		else if (Physics.Raycast (sensorStartPos, frontRightSensorDir, out hit, sensorLength-1.8f)) {
			if (hit.transform.tag != "road") {
				if (hit.transform.tag == "trafficcar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
					
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos += 1.4f;
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;

					}
				}
				if (hit.transform.tag == "policecar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();

						hit.transform.gameObject.GetComponent<PoliceCar> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
						hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos += 1.4f;
						hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
					}
				}

			}
		}

		// The left rays start from a fresh centre start moved frontSensorSideDist to the left.
		sensorStartPos = transform.position;

		sensorStartPos += transform.forward*frontSensorStartPoint;
		sensorStartPos -= transform.right*frontSensorSideDist;


		if (Physics.Raycast (sensorStartPos,transform.forward,out hit,sensorLength-1.8f)) {
			if (hit.transform.tag != "road") {
				Debug.DrawLine (sensorStartPos, hit.point,Color.white);

				if (hit.transform.tag == "trafficcar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().speed += Mathf.Abs (currentSpeed) / 5;
						if (hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos > 0) {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos -= 0.5f;
						} else {
							hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos += 0.5f;
						}
						currentSpeed = -finalResist;
					}
				}
			}
		}
		// front left angle sensor
		else if (Physics.Raycast (sensorStartPos, frontLeftSensorDir, out hit, sensorLength-1.8f)) {
			if (hit.transform.tag != "road") {
				
				if (hit.transform.tag == "trafficcar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos -= 1.4f;
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;
					}
				}
				if (hit.transform.tag == "policecar") {
					if (turboOn||powerCarOn) {
						coinCount++;
						SetCoinText ();

						hit.transform.gameObject.GetComponent<PoliceCar> ().Destroy ();
						if (turboOn) {
							missionboostkill++;
						} else if (missionmonsteron) {
							missionmonsterkill++;
						} else if (missiontankon) {
							missiontankkill++;
						} else if (missionbikeon) {
							missionbikekill++;
						} else if (missionjeton) {
							missionjetkill++;
						}
						SetMissionKill ();
					} else {
						for (int i = 0; i < sparkList.Count; i++) {
							if (!sparkList [i].activeInHierarchy) {
								sparkList [i].transform.position = hit.point;
								sparkList [i].SetActive (true);
								sparkList [i].transform.parent = hit.transform;
								break;
							}
						}
						hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos += 1.4f;
						hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
					}
				}

			}
		}

		//Right Side sensor
		if (Physics.Raycast (transform.position, transform.right, out hit, sidewaysSensorLength)) {
			if (hit.transform.tag != "road") {

				if (hit.transform.tag == "trafficcar") {
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos += 1.4f;
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;
				}
				if (hit.transform.tag == "policecar") {
					hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos += 1.4f;
					hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
				}
			}
		}
	
		// The back-edge rays start 0.56 behind the centre along world z, to catch cars level with
		// the rear. They skip only ground-tagged hits, and the right one also shows a spark.
		Vector3 backEdgePos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.56f);
		
		//right sensor back edge

		if (Physics.Raycast (backEdgePos, transform.right, out hit, sidewaysSensorLength)) {
			if (hit.transform.tag != "ground") {
				if (hit.transform.tag == "trafficcar") {
					for (int i = 0; i < sparkList.Count; i++) {
						if (!sparkList [i].activeInHierarchy) {
							sparkList [i].transform.position = hit.point;
							sparkList [i].SetActive (true);
							sparkList [i].transform.parent = hit.transform;
							break;
						}
					}
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos += 1.4f;
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;
				}
				if (hit.transform.tag == "policecar") {
					for (int i = 0; i < sparkList.Count; i++) {
						if (!sparkList [i].activeInHierarchy) {
							sparkList [i].transform.position = hit.point;
							sparkList [i].SetActive (true);
							sparkList [i].transform.parent = hit.transform;
							break;
						}
					}
					hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos += 1.4f;
					hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
				}

			}
		}

		//Left side sensor
		if (Physics.Raycast (transform.position, -transform.right, out hit, sidewaysSensorLength)) {
			if (hit.transform.tag != "road") {
				if (hit.transform.tag == "trafficcar") {
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos -= 1.4f;
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;
				}
				if (hit.transform.tag == "policecar") {
					hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos -= 1.4f;
					hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
				}
			}
		}

		//left sensor back edge
		if (Physics.Raycast (backEdgePos, -transform.right, out hit, sidewaysSensorLength)) {
			if (hit.transform.tag != "ground") {
				if (hit.transform.tag == "trafficcar") {
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().finalPos -= 1.4f;
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().sidespeed = 8;
				}
				if (hit.transform.tag == "policecar") {
					hit.transform.gameObject.GetComponent<PoliceCar> ().finalPos -= 1.4f;
					hit.transform.gameObject.GetComponent<PoliceCar> ().sidespeed = 8;
				}
			}
		}



		sensorStartPos = transform.position;

	
		sensorStartPos += transform.forward*frontSensorStartPoint;
		if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength+0.7f)) {
			if (hit.transform.tag != "road") {
				if (sidepropsmove.speed < -10) {
				}
			}
		}

	}


	/// <summary>
	/// Shows both press helicopters; SetMissionKill calls this once per run because liveOn stays
	/// true.
	/// </summary>
	public void LiveTelecast(){
		pressHelicopter [0].SetActive (true);
		pressHelicopter [1].SetActive (true);
	}


	/// <summary>
	/// Back, RestartGame and HomeButton all load scene index 1.
	/// </summary>
	public void Back(){
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Chooses the power car offered before the run from the saved level: 8 or below gives 0, up to
	/// 13 gives 1, up to 18 gives 2, and above gives 3. TaptoStart uses the same bands, so the car
	/// bought is the car started.
	/// </summary>
	public void SetPOwerCarfirstBuy(){
		if (PlayerPrefs.GetInt ("Level") <= 8) {
			PowerCArFirstChoose (0);
		} else if (PlayerPrefs.GetInt ("Level") <= 13) {
			PowerCArFirstChoose (1);
		} else if (PlayerPrefs.GetInt ("Level") <= 18) {
			PowerCArFirstChoose (2);
		} else {
			PowerCArFirstChoose (3);
		}

	}

	/// <summary>
	/// Shows the offer's sprite and keeps the index that BuyPOwer prices.
	/// </summary>
	public void PowerCArFirstChoose(int p){
		powerCarfirst.overrideSprite = powerCarfirstSprite [p];
		powercarfirstintvalue = p;
	}

	/// <summary>
	/// The offered power car costs 300, 350, 400 or 450 coins for index 0 to 3. With enough coins,
	/// they are deducted at once, the button locks, and powerboost makes TaptoStart launch the car.
	/// With too few coins nothing happens.
	/// </summary>
	public void BuyPOwer(){
		switch (powercarfirstintvalue) {
		case 0:
			if (PlayerPrefs.GetInt ("coins") >= 300) {
				powerboost = true;
				firstbuybutton [1].interactable = false;
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 300);
		

			} 
			break;
		case 1:
			if (PlayerPrefs.GetInt ("coins") >= 350) {
				powerboost = true;
				firstbuybutton [1].interactable = false;
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 350);


			} 
			break;
		case 2:
			
			if (PlayerPrefs.GetInt ("coins") >= 400) {
				powerboost = true;
				firstbuybutton [1].interactable = false;
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 400);


			} 
			break;
		case 3:
			
			if (PlayerPrefs.GetInt ("coins") >= 450) {
				powerboost = true;
				firstbuybutton [1].interactable = false;
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 450);


			} 
			break;
		}
	}
	/// <summary>
	/// Only locks its button; no boost flag is set here.
	/// </summary>
	public void BuyBoostAD(){
		
		firstbuybutton [0].interactable = false;
	}

	/// <summary>
	/// 200 coins buy a full energy bar, which TaptoStart turns into turbo.
	/// </summary>
	public void BuyBoost(){
		if (PlayerPrefs.GetInt ("coins") >= 200) {
			boost = true;

			firstbuybutton [2].interactable = false;
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 200);

		} 
	}

	/// <summary>
	/// One diamond doubles the run's collected coins in gameOverDisplay; the distance bonus is not
	/// doubled.
	/// </summary>
	public void BuyDouble(){
		if (PlayerPrefs.GetInt ("diamond") >= 1) {
			coindouble = true;

			firstbuybutton [3].interactable = false;
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 1);

		} 
	}









	/// <summary>
	/// Starts the run and hides the start and shop panels. The tutorial object shows only while the
	/// saved Tutorial flag is 0, and the flag is set to 1 here.
	/// </summary>
	public void TaptoStart(){
		startRun = true;
		taptostart.SetActive (false);
		purchase_start.SetActive (false);


		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			PlayerPrefs.SetInt ("Tutorial", 1);
			TutObj.SetActive (true);
		}


		// A bought power car starts at once for powerTimeLimit seconds. The target speed gains 5
		// in magnitude and the car jumps straight to it. For the jet (index 3) the lane buttons
		// are also hidden and the target lane is centred.
		if (powerboost) {
			if (PlayerPrefs.GetInt ("Level") <= 8) {
				powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar1") * 10);
				powerCarIndex = 0;
				powerCarOn = true;
				cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
				powerCar [powerCarIndex].SetActive (true);
				finalSpeed = finalSpeed - 5;
				currentSpeed = finalSpeed;
				powerOnCounter = 0;
				turboeffect [0].SetActive (true);

			} else if (PlayerPrefs.GetInt ("Level") <= 13) {
				powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar2") * 10);
				powerCarIndex = 1;
				powerCarOn = true;
				cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
				powerCar [powerCarIndex].SetActive (true);
				finalSpeed = finalSpeed - 5;
				currentSpeed = finalSpeed;
				powerOnCounter = 0;
				turboeffect [0].SetActive (true);
			} else if (PlayerPrefs.GetInt ("Level") <= 18) {
				powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar3") * 10);
				powerCarIndex = 2;
				powerCarOn = true;
				cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
				powerCar [powerCarIndex].SetActive (true);
				finalSpeed = finalSpeed - 5;
				currentSpeed = finalSpeed;
				powerOnCounter = 0;
				turboeffect [0].SetActive (true);
			} else {
				powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar4") * 10);
				powerCarIndex = 3;
				powerCarOn = true;
				cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
				powerCar [powerCarIndex].SetActive (true);
				finalSpeed = finalSpeed - 5;
				currentSpeed = finalSpeed;
				powerOnCounter = 0;
				leftrightbutton [0].SetActive(false);
				leftrightbutton [1].SetActive(false);
				curpos = 0;
				turboeffect [0].SetActive (true);
			}

		}
		// EnergyCount is 3 here, so a bought boost always starts the 10-second turbo.
		if (boost) {
			EnergyCount = 3;
			EnergyImage (EnergyCount);
			if (EnergyCount == 3) {
				turboOnCounter = 0;
				turboOn = true;
				turboeffect [0].SetActive (true);
				turboeffect [1].SetActive (true);
			}

		}

	}

	public void RestartGame(){
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Pausing freezes scaled time and sets pauseDone, which lets tilt in Update resume the game or
	/// go home.
	/// </summary>
	public void Pause(){
		pauseDone = true;
		Time.timeScale = 0;
		pauseObj.SetActive (true);
	}
	/// <summary>
	/// The panel hides at once, but time stays frozen until GOResume's countdown restarts it.
	/// </summary>
	public void Resume(){
		pauseObj.SetActive (false);
		StartCoroutine ("GOResume");

	}

	/// <summary>
	/// Losing focus pauses only an active run.
	/// </summary>
	void OnApplicationPause(bool p){
		if (p && startRun) {
			Pause ();
		}
	}
	public void HomeButton(){
		Application.LoadLevel (1);
	}



	/// <summary>
	/// Waits one real-time second, regardless of time scale.
	/// </summary>
	IEnumerator countAD() {
		float waitTime = Time.realtimeSinceStartup + 1;
		while (Time.realtimeSinceStartup < waitTime ) {

			yield return 0;
		}
	}
	public void tankexp(){
		explosionTank.SetActive (true);
	}



	/// <summary>
	/// Pickups are told apart by tag. Each pickup is deactivated so it counts once, and a pooled
	/// effect plays where it was.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "coin") {
			for (int i = 0; i < coinEffectList.Count; i++) {
				if (!coinEffectList [i].activeInHierarchy) {
					coinEffectList [i].transform.position = other.transform.position;
					coinEffectList [i].SetActive (true);
					break;
				}
			}
			other.transform.gameObject.SetActive (false);
			coinCount++;
			SetCoinText ();
		}


		if (other.transform.tag == "Energy") {
			for (int i = 0; i < energyEffectList.Count; i++) {
				if (!energyEffectList [i].activeInHierarchy) {
					energyEffectList [i].transform.position = other.transform.position;
					energyEffectList [i].SetActive (true);
					break;
				}
			}
			other.transform.gameObject.SetActive (false);
			// Each energy pickup raises the count; reaching exactly 3 starts turbo with a fresh
			// timer.
			EnergyCount++;
			EnergyImage (EnergyCount);
			if (EnergyCount == 3) {
				turboOnCounter = 0;
				turboOn = true;
				turboeffect [0].SetActive (true);
				turboeffect [1].SetActive (true);
			}
		}
		// Each power pickup sets its own car index and duration and swaps the models. It adds 5 to
		// the target speed magnitude, restarts the power timer and sets the flag that credits its
		// kills. The jet also hides the lane buttons and, with click set, eases the car to the
		// centre lane.
		if (other.transform.tag == "JetPower") {

			powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar4")*10);

			other.transform.gameObject.SetActive (false);
			powerCarIndex = 3;
			powerCarOn = true;
			cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
			powerCar [powerCarIndex].SetActive (true);

			finalSpeed = finalSpeed - 5;
			currentSpeed = finalSpeed;
			powerOnCounter = 0;

			leftrightbutton [0].SetActive(false);
			leftrightbutton [1].SetActive(false);
			click = true;
			curpos =0;
			turboeffect [0].SetActive (true);

			missionjeton = true;
		}
		if (other.transform.tag == "BikePower") {

			powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar3") * 10);

			other.transform.gameObject.SetActive (false);
			powerCarIndex = 2;
			powerCarOn = true;
			cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
			powerCar [powerCarIndex].SetActive (true);
			finalSpeed = finalSpeed - 5;
			currentSpeed = finalSpeed;
			powerOnCounter = 0;
			turboeffect [0].SetActive (true);
			missionbikeon = true;
		}
		if (other.transform.tag == "TankPower") {

			powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar2") * 10);

			other.transform.gameObject.SetActive (false);
			powerCarIndex = 1;
			powerCarOn = true;
			cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
			powerCar [powerCarIndex].SetActive (true);
			finalSpeed = finalSpeed - 5;
			currentSpeed = finalSpeed;
			powerOnCounter = 0;
			turboeffect [0].SetActive (true);
			missiontankon = true;
		}
		if (other.transform.tag == "MonsterPower") {
			powerTimeLimit = 10 + (int)(PlayerPrefs.GetFloat ("powercar1") * 10);
			other.transform.gameObject.SetActive (false);
			powerCarIndex = 0;
			powerCarOn = true;
			cars [PlayerPrefs.GetInt ("cars")].SetActive (false);
			powerCar [powerCarIndex].SetActive (true);
			finalSpeed = finalSpeed - 5;
			currentSpeed = finalSpeed;
			powerOnCounter = 0;
			turboeffect [0].SetActive (true);
			missionmonsteron = true;
		}
	}

	/// <summary>
	/// Called at each stall. The base price rises with distance, from 300 below 3000 m to 2000 at
	/// 15000 m or more, and is multiplied by the number of stalls so far. At 4200 m on the second
	/// stall the price is 400 × 2 = 800.
	/// </summary>
	public void ChangePrice(){
		cont_count++;
		if (missionDistance < 3000) {
			pricetocontinue = 300;
		} else if (missionDistance < 5000) {
			pricetocontinue = 400;
		} else if (missionDistance < 7000) {
			pricetocontinue = 500;
		} else if (missionDistance < 9000) {
			pricetocontinue = 600;
		} else if (missionDistance < 11000) {
			pricetocontinue = 800;
		} else if (missionDistance < 15000) {
			pricetocontinue = 1000;
		} else{
			pricetocontinue = 2000;
		}
		pricetocontinue = pricetocontinue * cont_count;
	}

	/// <summary>
	/// Records the best distance, fills the result texts and pays out collected coins plus 100 per
	/// whole kilometre. Integer division makes 4200 m give 4 × 100 = 400. Coins, distance and kills
	/// are added to the saved totals.
	/// </summary>
	void gameOverDisplay(){
		StartCoroutine ("countAD");
		Restart.SetActive (true);
		if (PlayerPrefs.GetInt ("Best") < missionDistance) {
			PlayerPrefs.SetInt ("Best", missionDistance);
		}
		reslutStatusTExt [0].text = "" + PlayerPrefs.GetInt ("Best");
		reslutStatusTExt [1].text = "" + missionDistance;
		if (coindouble) {
			reslutStatusTExt [2].text = "" + coinCount + " x 2=" + (coinCount * 2)+" + "+missionDistance/1000*100;
			coinCount = coinCount * 2;
		} else {
			reslutStatusTExt [2].text = "" + coinCount + " + " + missionDistance/1000*100;
		}

		// The result sprite depends on a saved NewMission flag.
		if (PlayerPrefs.GetInt ("NewMission") == 1) {
			resultImage.overrideSprite = resultstatus [0];
		} else {
			resultImage.overrideSprite = resultstatus [1];
		}

		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + coinCount+(missionDistance/1000*100));
		PlayerPrefs.SetInt ("Distance", PlayerPrefs.GetInt ("Distance") + missionDistance);
		PlayerPrefs.SetInt ("Destroyer", PlayerPrefs.GetInt ("Destroyer") + missionkill);

	}




	/// <summary>
	/// Runs on real time because time scale is 0 while paused. Sprite 3 shows, then sprites 0 and 1
	/// a second apart, then sprite 2 as time restarts at 3 seconds. pauseDone clears a second
	/// later, so the tilt-to-home check in Update stays live until then.
	/// </summary>
	IEnumerator GOResume() {

		goImage.gameObject.SetActive (true);
		goImage.overrideSprite = goSprite [3];
		float waitTime1 = Time.realtimeSinceStartup + 1;
		float waitTime2 = Time.realtimeSinceStartup + 2;
		float waitTime3 = Time.realtimeSinceStartup + 3;
		float waitTime4 = Time.realtimeSinceStartup + 4;

		while (Time.realtimeSinceStartup < waitTime1 ) {

			yield return 0;
		}
		goImage.overrideSprite = goSprite [0];
		while (Time.realtimeSinceStartup < waitTime2 ) {

			yield return 0;
		}
		goImage.overrideSprite = goSprite [1];
		while (Time.realtimeSinceStartup < waitTime3 ) {
			yield return 0;
		}
		goImage.overrideSprite = goSprite [2];
		Time.timeScale = 1;
		while (Time.realtimeSinceStartup < waitTime4 ) {
			yield return 0;
		}
		pauseDone = false;
		goImage.gameObject.SetActive (false);
	}


	/// <summary>
	/// A six-second continue countdown on real time: it shows the price and counts 6 to 0, then
	/// hides the panel and shows the results. It is started by name, so no_continue and
	/// buy_continue stop it by that name.
	/// </summary>
	IEnumerator countCont() {
		pricetocon.text = "" + pricetocontinue;
		continue_count.text = "6";
		float waitTime1 = Time.realtimeSinceStartup + 1;
		float waitTime2 = Time.realtimeSinceStartup + 2;
		float waitTime3 = Time.realtimeSinceStartup + 3;
		float waitTime4 = Time.realtimeSinceStartup + 4;
		float waitTime5 = Time.realtimeSinceStartup + 5;
		float waitTime6 = Time.realtimeSinceStartup + 6;
		while (Time.realtimeSinceStartup < waitTime1 ) {
			
			yield return 0;
		}
		continue_count.text = "5";
		while (Time.realtimeSinceStartup < waitTime2 ) {

			yield return 0;
		}
		continue_count.text = "4";
		while (Time.realtimeSinceStartup < waitTime3 ) {
			yield return 0;
		}
		continue_count.text = "3";
		while (Time.realtimeSinceStartup < waitTime4 ) {
			yield return 0;
		}
		continue_count.text = "2";
		while (Time.realtimeSinceStartup < waitTime5 ) {
			yield return 0;
		}
		continue_count.text = "1";
		while (Time.realtimeSinceStartup < waitTime6 ) {
			yield return 0;
		}
		continue_count.text = "0";
		continue_Obj.SetActive (false);

		gameOverDisplay ();
	}
	/// <summary>
	/// Declining ends the run at once with the results.
	/// </summary>
	public void no_continue(){
		StopCoroutine ("countCont");
		continue_Obj.SetActive (false);
		gameOverDisplay ();
	}
	public void video_continue(){
	}
	/// <summary>
	/// With enough coins, the countdown stops, the price is paid and the run resumes. Otherwise a
	/// low-balance animation plays and the countdown goes on.
	/// </summary>
	public void buy_continue(){
		if (PlayerPrefs.GetInt ("coins") >= pricetocontinue) {
			StopCoroutine ("countCont");
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - pricetocontinue);
			ContinueGAme ();
		} else {
			lowbalaance.Play ("checkpointanim");
		}
	}
	/// <summary>
	/// Resumes with the profile rebuilt, speed at -5 to ease back up, and an 8-second clock.
	/// cont_count is kept, so the next continue costs more.
	/// </summary>
	public void ContinueGAme(){

		continue_Obj.SetActive (false);
		CarProfileSetup ();
		currentSpeed = -5;
		startRun = true;
		timeGO = 8f;
	}

	public void ADLink(){
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galbenex.thejungledash");

	}
}

/*
 * Spawns road traffic and pickups from object pools built once in Start. GenerateTraffic fills
 * five slots at increasing z. Each TrafficPosition call rolls one of eight outcomes: a car from
 * one of four traffic pools, a police wave, a coin, an energy pickup or a special vehicle.
 * Counters and flags read from the player's CarMovement gate these outcomes. Nothing spawns while
 * car.startRun is false or when a pool has no inactive member. TrafficCarMovement deactivates cars
 * itself and draws blasts from trafficBlastList.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficGenerator : MonoBehaviour {
	public GameObject traffic1;
	private List<GameObject> trafficList1;
	public GameObject traffic2;
	private List<GameObject> trafficList2;
	public GameObject traffic3;
	private List<GameObject> trafficList3;
	public GameObject traffic4;
	private List<GameObject> trafficList4;
    public GameObject coins;
    private List<GameObject> coinsList;
	public GameObject trafficBlast;
	/// <summary>
	/// Public because TrafficCarMovement.Destroy pulls blasts from this pool.
	/// </summary>
	public List<GameObject> trafficBlastList;
	public GameObject energy;
	public List<GameObject> energyList;
	public GameObject jet;
	public List<GameObject> jetList;
	public GameObject bike;
	public List<GameObject> bikeList;
	public GameObject monster;
	public List<GameObject> monsterList;
	public GameObject tank;
	public List<GameObject> tankList;
	public GameObject policeCar;
	public List<GameObject> policeCarList;
	/// <summary>
	/// Spawn z for the current slot; GenerateTraffic advances it between TrafficPosition calls.
	/// </summary>
	private int dist;
	public CarMovement car;

	private float posx;
	/// <summary>
	/// Counters that let energy pickups and special vehicles appear only on every third and fifth
	/// qualifying pick.
	/// </summary>
	private int countEnergy;
	private int countpower;
	private int policecount;
	/// <summary>
	/// Unlock flags copied from PlayerPrefs in Start; a value of 1 means the vehicle may spawn, so
	/// changes made during a run are not seen.
	/// </summary>
	private int monsterStatus;
	private int tankStatus;
	private int bikeStatus;
	private int jetStatus;
	/// <summary>
	/// Size of the current police wave and how many of its members policeCreate has handled so far.
	/// </summary>
	private int policeToCreate;
	private int policeCreated;
    private AudioSource audio;
    public AudioClip policesiren;

    /// <summary>
    /// Size of each of the four traffic pools and the blast pool; at most this many of one type can
    /// be active at once.
    /// </summary>
    public int poolAmount = 10;
	/// <summary>
	/// Size of the coin pool, so by default only one coin is out at a time.
	/// </summary>
	public int poolAmount1 = 1;

	// Use this for initialization
	void Start () {
		// Replaces any assigned value with the CarMovement on the object tagged mycar.
		car = GameObject.FindGameObjectWithTag ("mycar").GetComponent<CarMovement> ();
		audio = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
		monsterStatus = PlayerPrefs.GetInt ("monster");
		tankStatus = PlayerPrefs.GetInt ("tank");
		bikeStatus = PlayerPrefs.GetInt ("bike");
		jetStatus = PlayerPrefs.GetInt ("jet");
		countpower = 0;
		countEnergy = 0;
		trafficList1 = new List<GameObject> ();
		for (int i = 0; i < poolAmount; i++) {
			GameObject obj = Instantiate (traffic1);
			obj.SetActive (false);
			trafficList1.Add (obj);
		}
		trafficList2 = new List<GameObject> ();
		for (int i = 0; i < poolAmount; i++) {
			GameObject obj = Instantiate (traffic2);
			obj.SetActive (false);
			trafficList2.Add (obj);
		}
		trafficList3 = new List<GameObject> ();
		for (int i = 0; i < poolAmount; i++) {
			GameObject obj = Instantiate (traffic3);
			obj.SetActive (false);
			trafficList3.Add (obj);
		}
		trafficList4 = new List<GameObject> ();
		for (int i = 0; i < poolAmount; i++) {
			GameObject obj = Instantiate (traffic4);
			obj.SetActive (false);
			trafficList4.Add (obj);
		}
		policeCarList = new List<GameObject> ();
		// Fixed at six police cars regardless of poolAmount.
		for (int i = 0; i < 6; i++) {
			GameObject obj = Instantiate (policeCar);
			obj.SetActive (false);
			policeCarList.Add (obj);
		}
		coinsList = new List<GameObject> ();
		for (int i = 0; i < poolAmount1; i++) {
			GameObject obj = Instantiate (coins);
			obj.SetActive (false);
			coinsList.Add (obj);
		}
		trafficBlastList = new List<GameObject> ();
		for (int i = 0; i < poolAmount; i++) {
			GameObject obj = Instantiate (trafficBlast);
			obj.SetActive (false);
			trafficBlastList.Add (obj);
		}
		energyList = new List<GameObject> ();
		// The energy and special pools hold one object each, which is why case 7 checks only index
		// 0.
		for (int i = 0; i < 1; i++) {
			GameObject obj = Instantiate (energy);
			obj.SetActive (false);
			energyList.Add (obj);
		}
		jetList = new List<GameObject> ();
		for (int i = 0; i < 1; i++) {
			GameObject obj = Instantiate (jet);
			obj.SetActive (false);
			jetList.Add (obj);
		}
		tankList = new List<GameObject> ();
		for (int i = 0; i < 1; i++) {
			GameObject obj = Instantiate (tank);
			obj.SetActive (false);
			tankList.Add (obj);
		}
		monsterList = new List<GameObject> ();
		for (int i = 0; i < 1; i++) {
			GameObject obj = Instantiate (monster);
			obj.SetActive (false);
			monsterList.Add (obj);
		}
		bikeList = new List<GameObject> ();
		for (int i = 0; i < 1; i++) {
			GameObject obj = Instantiate (bike);
			obj.SetActive (false);
			bikeList.Add (obj);
		}
	}
		
	public void GenerateTraffic () {
		// The integer overload gives 70 to 74. With increments of 3, 6, 9 and 12 the gaps widen:
		// 72 yields slots at 72, 75, 81, 90 and 102.
		dist = Random.Range (70, 75);
		TrafficPosition ();
		dist = dist + 3;
		TrafficPosition ();
		dist = dist + 6;
		TrafficPosition ();
		dist = dist + 9;
		TrafficPosition ();
		dist = dist + 12;
		TrafficPosition ();
	}

	/// <summary>
	/// Does nothing until the player's startRun is set, and one roll is made per call; cases 4, 6
	/// and 7 often place nothing.
	/// </summary>
	public void TrafficPosition(){
		if (car.startRun) {
			// Eight equally likely outcomes from integers 0 to 7; each pool scan activates the
			// first inactive member and stops.
			switch (Random.Range (0, 8)) {
			case 0:
				for (int i = 0; i < trafficList1.Count; i++) {
					if (!trafficList1 [i].activeInHierarchy) {
						// Only z is chosen here; the car's own OnEnable picks its target x.
						trafficList1 [i].transform.position = new Vector3 (0, 0, dist);
						trafficList1 [i].SetActive (true);
						break;
					}
				}
				break;
			case 1:
				for (int i = 0; i < trafficList2.Count; i++) {
					if (!trafficList2 [i].activeInHierarchy) {
						trafficList2 [i].transform.position = new Vector3 (0, 0, dist);
						trafficList2 [i].SetActive (true);
						break;
					}
				}
				break;
			case 2:
				for (int i = 0; i < trafficList3.Count; i++) {
					if (!trafficList3 [i].activeInHierarchy) {
						// This pool is placed 0.1 above the road, unlike the other three.
						trafficList3 [i].transform.position = new Vector3 (0, 0.1f, dist);
						trafficList3 [i].SetActive (true);
						break;
					}
				}
				break;
			case 3:
				for (int i = 0; i < trafficList4.Count; i++) {
					if (!trafficList4 [i].activeInHierarchy) {
						trafficList4 [i].transform.position = new Vector3 (0, 0, dist);
						trafficList4 [i].SetActive (true);
						break;
					}
				}
				break;
			case 4:
				// Police appear only on every eleventh pick of this case, then one or two cars via
				// policeToCreate.
				policecount++;
				if (policecount > 10) {
					policecount = 0;
					policeToCreate = Random.Range (1, 3);
					policeCreated = 0;
                        // The siren plays once per wave on the camera's AudioSource, before any
                        // car is placed.
                        audio.PlayOneShot(policesiren);
					policeCreate ();
				}
				break;
			case 5:
				// One of five x positions from -2.8 to 2.8 in steps of 1.4, each with chance 1/5.
				switch (Random.Range (0, 5)) {
				case 0:
					posx = -2.8f;
					break;
				case 1:
					posx = -1.4f;
					break;
				case 2:
					posx = 0;
					break;
				case 3:
					posx = 1.4f;
					break;
				default:
					posx = 2.8f;
					break;
				}

				for (int i = 0; i < coinsList.Count; i++) {
					if (!coinsList [i].activeInHierarchy) {
						// Coins always appear at z 100, further out than the traffic slots.
						coinsList [i].transform.position = new Vector3 (posx, 0, 100);
						coinsList [i].SetActive (true);
						break;
					}
				}

				break;
			case 6:
				// The energy counter advances only while turbo is off, so turbo time does not
				// count toward the next pickup. On the third counted pick it resets and spawns at
				// z 90.
				if (!car.turboOn) {
					countEnergy++;
					if (countEnergy > 2) {
						countEnergy = 0;
						switch (Random.Range (0, 5)) {
						case 0:
							posx = -2.8f;
							break;
						case 1:
							posx = -1.4f;
							break;
						case 2:
							posx = 0;
							break;
						case 3:
							posx = 1.4f;
							break;
						default:
							posx = 2.8f;
							break;
						}

						for (int i = 0; i < energyList.Count; i++) {
							if (!energyList [i].activeInHierarchy) {
								energyList [i].transform.position = new Vector3 (posx, 0.5f, 90);
								energyList [i].SetActive (true);
								break;
							}
						}
					}
				}
				break;
			case 7:
				// Same pattern for special vehicles: the fifth counted pick while powerCarOn is
				// false chooses an x, then spawns at z 85 only if no special is active.
				if (!car.powerCarOn) {
					countpower++;
					if (countpower > 4) {
						countpower = 0;
						switch (Random.Range (0, 5)) {
						case 0:
							posx = -2.8f;
							break;
						case 1:
							posx = -1.4f;
							break;
						case 2:
							posx = 0;
							break;
						case 3:
							posx = 1.4f;
							break;
						default:
							posx = 2.8f;
							break;
						}
					
						// The counter has already reset, so a pick blocked here by an active
						// special is lost rather than retried.
						if (!monsterList [0].activeInHierarchy && !tankList [0].activeInHierarchy && !bikeList [0].activeInHierarchy && !jetList [0].activeInHierarchy) {
							// Each roll falls back through jet, bike, tank and monster to the
							// first unlocked vehicle. Monster is the last fallback regardless of
							// its flag, but roll 0 spawns nothing when monster is locked. For
							// example, with only tank unlocked, rolls 1 to 3 spawn a tank and roll
							// 0 spawns nothing.
							switch (Random.Range (0, 4)) {
							case 0:
								if (monsterStatus == 1) {
									for (int i = 0; i < monsterList.Count; i++) {
										if (!monsterList [i].activeInHierarchy) {
											monsterList [i].transform.position = new Vector3 (posx, 0, 85);
											monsterList [i].SetActive (true);
											break;
										}
									}
								}
								break;
							case 1:
								if (tankStatus == 1) {
									for (int i = 0; i < tankList.Count; i++) {
										if (!tankList [i].activeInHierarchy) {
											tankList [i].transform.position = new Vector3 (posx, 0, 85);
											tankList [i].SetActive (true);
											break;
										}
									}
								} else {
									for (int i = 0; i < monsterList.Count; i++) {
										if (!monsterList [i].activeInHierarchy) {
											monsterList [i].transform.position = new Vector3 (posx, 0, 85);
											monsterList [i].SetActive (true);
											break;
										}
									}
								}
								break;
							case 2:
								if (bikeStatus == 1) {
									for (int i = 0; i < bikeList.Count; i++) {
										if (!bikeList [i].activeInHierarchy) {
											bikeList [i].transform.position = new Vector3 (posx, 0, 85);
											bikeList [i].SetActive (true);
											break;
										}
									}
								} else if (tankStatus == 1) {
									for (int i = 0; i < tankList.Count; i++) {
										if (!tankList [i].activeInHierarchy) {
											tankList [i].transform.position = new Vector3 (posx, 0, 85);
											tankList [i].SetActive (true);
											break;
										}
									}
								} else {
									for (int i = 0; i < monsterList.Count; i++) {
										if (!monsterList [i].activeInHierarchy) {
											monsterList [i].transform.position = new Vector3 (posx, 0, 85);
											monsterList [i].SetActive (true);
											break;
										}
									}
								}
								break;
							case 3:
								if (jetStatus == 1) {
									for (int i = 0; i < jetList.Count; i++) {
										if (!jetList [i].activeInHierarchy) {
											jetList [i].transform.position = new Vector3 (posx, 0, 85);
											jetList [i].SetActive (true);
											break;
										}
									}
								} else if (bikeStatus == 1) {
									for (int i = 0; i < bikeList.Count; i++) {
										if (!bikeList [i].activeInHierarchy) {
											bikeList [i].transform.position = new Vector3 (posx, 0, 85);
											bikeList [i].SetActive (true);
											break;
										}
									}
								} else if (tankStatus == 1) {
									for (int i = 0; i < tankList.Count; i++) {
										if (!tankList [i].activeInHierarchy) {
											tankList [i].transform.position = new Vector3 (posx, 0, 85);
											tankList [i].SetActive (true);
											break;
										}
									}
								} else {
									for (int i = 0; i < monsterList.Count; i++) {
										if (!monsterList [i].activeInHierarchy) {
											monsterList [i].transform.position = new Vector3 (posx, 0, 85);
											monsterList [i].SetActive (true);
											break;
										}
									}
								}
								break;
							default:
								break;
							}
						}
					}
				}
				break;
			default:
				break;
			}
		}
	}

	private void policeCreate(){
		// Picks one of five x positions but avoids the player's current curpos. It moves to 0
		// instead, or to 2.8 when the pick was 0.
		switch (Random.Range (0, 5)) {
		case 0:
			if (car.curpos==-2.8f){
				posx = 0;
			}
			else
				posx = -2.8f;
			break;
		case 1:
			if (car.curpos==-1.4f){
				posx = 0;
			}
			else
				posx = -1.4f;
			break;
		case 2:
			if (car.curpos==0){
				posx = 2.8f;
			}
			else
			posx = 0;
			break;
		case 3:
			if (car.curpos==1.4f){
				posx = 0;
			}
			else
			posx = 1.4f;
			break;
		default:
			if (car.curpos==2.8f){
				posx = 0;
			}
			else
			posx = 2.8f;
			break;
		}
		// If all six are active, this wave member is skipped but still counted below.
		for (int i = 0; i < policeCarList.Count; i++) {
			if (!policeCarList [i].activeInHierarchy) {
				// Spawn z is an integer between -8 and -15. PoliceCar finalPos and pos both start
				// at posx.
				policeCarList [i].transform.position = new Vector3 (posx, 0.073f, Random.Range (-8, -15));
				policeCarList [i].GetComponent<PoliceCar> ().finalPos = posx;
				policeCarList [i].GetComponent<PoliceCar> ().pos = posx ;
				policeCarList [i].SetActive (true);
				break;
			}
		}
		policeCreated++;
		// Recurses until policeToCreate cars have been requested; policeCreated must be reset
		// before the first call.
		if (policeCreated < policeToCreate) {
			// policeToCreate is 1 or 2 from Random.Range(1, 3), so this recursion runs at most
			// once.
			policeCreate ();
		}
	}
}

/*
 * Moves one pooled traffic car. Each enable picks one of five target x positions. Update slides
 * the car toward that target, tilts its first child into the move, eases speed toward finalSpeed
 * and moves forward by its speed plus the shared sidepropsmove.speed. A forward raycast reacts to
 * other cars, police and the player, and leaving the x range or a z window removes the car.
 * Destroy returns it to the pool, first activating a free blast from TrafficGenerator unless
 * noblast is set.
 */
using UnityEngine;

public class TrafficCarMovement : MonoBehaviour {
	public float speed;
	public float finalPos;
	public float finalSpeed = 8;
	public float sidespeed = 1;
	public float finalsidespeed = 1;
	public float pos;

	public float frontSensorStartPoint = 2.5f;
	public float sensorLength = 5;
	private float relSpeed;
	private Vector3 possensor;
	private float newAngle;
	private TrafficGenerator trafic;
	private bool noblast;
	private CarMovement car;
	// Use this for initialization
	void Start () {
		trafic = GameObject.FindGameObjectWithTag ("trafficmanager").GetComponent<TrafficGenerator> ();
		car = GameObject.FindGameObjectWithTag ("mycar").GetComponent<CarMovement> ();
	}

	void OnEnable(){
		// Pooled cars are re-enabled, so noblast must be reset here or a car that last left the z
		// window would never blast again.
		noblast = false;
		switch (Random.Range (0, 5)) {
		case 0:
			finalPos = -2.8f;
			break;
		case 1:
			finalPos = -1.4f;
			break;
		case 2:
			finalPos = 2.8f;
			break;
		case 3:
			finalPos = 1.4f;
			break;
		default:
			finalPos = 0;
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		relSpeed = speed + sidepropsmove.speed;
		// Sideways motion stops within 0.1 of finalPos; for example, going from 0 toward 1.4 at
		// sidespeed 1 stops near 1.3 after about 1.3 s.
		if (Mathf.Abs (finalPos - pos) > 0.1f) {
			if (finalPos > pos) {
				pos += Time.deltaTime * sidespeed;
				newAngle = 6;
			} else {
				pos -= Time.deltaTime * sidespeed;
				newAngle = -6;
			} 
		} else
			newAngle = 0;

		// Blends 20% of the way toward the target tilt each frame, so the lean eases in and out.
		transform.GetChild (0).localRotation = Quaternion.Lerp (transform.GetChild (0).localRotation, Quaternion.Euler (0, newAngle, 0), 0.2f);

		if (Mathf.Abs (finalsidespeed - sidespeed) > 0.1f){
			sidespeed -= Time.deltaTime * 3;
		}

		transform.position = new Vector3 (pos, 0.1f, transform.position.z);

		if (speed > finalSpeed)
			speed -= Time.deltaTime * 2;
		else
			speed += Time.deltaTime * 2;
		transform.Translate (new Vector3 (0, 0, relSpeed * Time.deltaTime));
		possensor = transform.position;
		possensor += transform.forward * frontSensorStartPoint;
		RaycastHit hit;
		// The ray starts frontSensorStartPoint ahead of the car's origin and reaches sensorLength
		// further.
		if (Physics.Raycast (possensor, transform.forward, out hit, sensorLength)) {
			if (hit.transform.tag != "road") {
				Debug.DrawLine (possensor, hit.point,Color.red);
				if (hit.transform.tag == "trafficcar") {
					// A car ahead is sped up by 5 and nudged 0.5 toward or across x = 0, while
					// this car drops to speed 5.
					hit.transform.gameObject.GetComponent<TrafficCarMovement> ().speed += 5;
					if (hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos > 0)
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos -= 0.5f;
					else
						hit.transform.gameObject.GetComponent<TrafficCarMovement> ().pos += 0.5f;
				speed = 5;
				}
				if (hit.transform.tag == "policecar") {
					Destroy ();
				}

                if (hit.transform.tag == "mycar")
                {
					car.SetMissionKill ();
					car.coinCount += 1;
					car.SetCoinText ();
					Destroy ();
                }
			}
		}

		// Passing x = ±2.8, or meeting the player's mission conditions below, counts as a kill:
		// the player gets a mission kill and one coin before Destroy runs.
		if (transform.position.x > 2.8f) {
			car.SetMissionKill ();
			car.coinCount += 1;
			car.SetCoinText ();
		
			Destroy ();
		}
		if (transform.position.x < -2.8f) {
			car.SetMissionKill ();
			car.coinCount += 1;
			car.SetCoinText ();
		
			Destroy ();
		}
		if (transform.position.z < -4 && car.missionjeton == true) {
			car.SetMissionKill ();
			car.coinCount += 1;
			car.SetCoinText ();
		
			Destroy ();
		}
		if (transform.position.z < 15 && car.missiontankon == true && car.curpos == finalPos) {
			car.tankexp ();
			car.SetMissionKill ();
			car.coinCount += 1;
			car.SetCoinText ();
		
			Destroy ();
		}
		// Outside z -10 to 130, noblast is set before Destroy, so the car disappears without a
		// blast.
		if (transform.position.z < -10) {
			noblast = true;
			Destroy ();
		}

		if (transform.position.z > 130) {
			noblast = true;
			Destroy ();
		}
	}
	public void Destroy(){
		if(!noblast){
			for (int i = 0; i < trafic.trafficBlastList.Count; i++) {
				if (!trafic.trafficBlastList [i].activeInHierarchy) {
					trafic.trafficBlastList [i].transform.position = transform.position;
					trafic.trafficBlastList [i].SetActive (true);
					break;
				}
			}
		}
		transform.SetParent (null);
		gameObject.SetActive (false);
	}
}

/*
 * Drives a chasing vehicle that follows the player's lane and speed, steers around whatever a
 * forward ray detects, and removes itself under several conditions. Each Update times a short
 * lane-change lockout, picks a target speed from its position, and retargets the player's lane
 * once a second. It then slides toward that lane, moves forward, and checks its rays and bounds.
 * Removal goes through Destroy, which deactivates the object.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour {
	public float finalSpeed=8f;
	public float speed;
	public float sidespeed=1f,finalsidespeed=1f;

	public float finalPos; // the new position
	public float pos;

	float relSpeed;
	public float frontSensorStartPoint=2.5f;
	public float sensorLength=5f;
	Vector3 possensor;
	float newAngle;
	TrafficGenerator trafic;
	bool noblast;
	CarMovement car;

	float laneTimer;
	bool check=false;
	float checkTimer;
	// Use this for initialization
	void Start ()
	{
		trafic= GameObject.FindGameObjectWithTag("trafficmanager").GetComponent<TrafficGenerator>();
		car= GameObject.FindGameObjectWithTag("mycar").GetComponent<CarMovement>();
	}
	/// <summary>
	/// Objects are deactivated rather than destroyed, so re-enabling one must clear noblast before
	/// its next removal.
	/// </summary>
	void OnEnable()
	{
		noblast = false;
	}

	// Update is called once per frame
	void Update ()
	{
		///////////////////////////////////////////////////////////////
		/// ///add for so they cant change there side for 0.3 seconds
		if(check) // if it is 
		{
		checkTimer +=Time.deltaTime;
			if(checkTimer>0.3f)
			{
				checkTimer = 0;
				check = false;
			}
			}
		////////////////////////////////////////////////////////////////
		if (transform.position.z > 0)
		{
			// Ahead of the player (z above 0) the target is 5 faster than the player; behind z of
			// -8 it is 5 slower. Between the two, the last target stays.
			finalSpeed = Mathf.Abs (car.currentSpeed + 5);
		}
		else if (transform.position.z < -8) 
		{
			finalSpeed = Mathf.Abs (car.currentSpeed - 5);
		}

		laneTimer += Time.deltaTime;
		// Once a second, and only while z is above -2, the target lane becomes the player's lane.
		if (laneTimer > 1)
		{
			if(transform.position.z>-2)
				finalPos = car.curpos;
			laneTimer = 0;
		}

		// The forward move uses this vehicle's speed plus the static sidepropsmove.speed.
		relSpeed = speed + sidepropsmove.speed;

		if (Mathf.Abs (finalPos - pos) > 0.1f)
		{
			if (finalPos > pos)
			{
				pos += (Time.deltaTime * sidespeed);
				newAngle = 6f;
			} else {
				pos -= (Time.deltaTime * sidespeed);
				newAngle = -6f;
			}
		} else {
			newAngle = 0f;
		}

		// A Lerp factor of 1 snaps the child's yaw straight to 6, -6 or 0 degrees.
		transform.GetChild(0).localRotation = Quaternion.Lerp (transform.GetChild(0).localRotation, Quaternion.Euler (0f, newAngle, 0f), 1f);

		if (Mathf.Abs (finalsidespeed - sidespeed) > 0.1f)
		{
			sidespeed -= Time.deltaTime * 7f;
		}

		////////movement
		transform.position = new Vector3 (pos, 0.073f, transform.position.z);


		if (speed > finalSpeed)
			speed -= Time.deltaTime * 10f;
		else 
			speed += Time.deltaTime * 10f;
		



		transform.Translate (new Vector3 (0.0f, 0.0f, relSpeed * Time.deltaTime));

		possensor = transform.position;
		possensor += transform.forward * frontSensorStartPoint;
		RaycastHit hit;


		if (Physics.Raycast (possensor, transform.forward, out hit, sensorLength) && hit.transform.tag != "road") {

			Debug.DrawLine (possensor, hit.point, Color.red);
            string tagHit = hit.transform.tag;
            if (tagHit == "trafficcar")
			{
				hit.transform.gameObject.GetComponent<TrafficCarMovement> ().Destroy ();
			}
            else if (tagHit == "mycar")
            {
                car.SetMissionKill();
                car.coinCount++;
                car.SetCoinText();
                Destroy();
            }


            if (tagHit == "policecar")
			{
				if (finalPos < 0)
					finalPos += 1.4f;
				else 
					finalPos -= 1.4f;
			}


		}

		// The longer ray, sensorLength + 4, starts an earlier lane change: a finalPos of -1.4
		// becomes 0, and 0 becomes -1.4. check then blocks another change for 0.3 seconds.
		if (Physics.Raycast (possensor, transform.forward, out hit, sensorLength+4) &&check==false)
		
		{

			Debug.DrawLine (possensor, hit.point, Color.red);
			string tagHit = hit.transform.tag;
			if (tagHit == "trafficcar")
		{
			if (finalPos < 0)
				finalPos += 1.4f;
			else 
				finalPos -= 1.4f;
			
			///////add for so they cant change there side for 0.3 seconds
			check=true;


		}
		else if (tagHit == "mycar") 
		{
			if (finalPos < 0)
				finalPos += 1.4f;
			else 
				finalPos -= 1.4f;
			
			check=true;
		}
		if (tagHit == "policecar")
			{
				if (finalPos < 0)
					finalPos += 1.4f;
				else 
					finalPos -= 1.4f;
			
			check=true;
		}
		}


		// Going past 2.8 on either side counts as a kill worth one coin, the same as reaching the
		// player.
		if (transform.position.x > 2.8f) {
			car.SetMissionKill ();
			car.coinCount+=1;
			car.SetCoinText ();
			Destroy ();
		}
		if (transform.position.x < -2.8f) {
			car.SetMissionKill();
			car.coinCount+=1;
			car.SetCoinText ();
			Destroy ();
		}


		if (transform.position.z < -4&&car.missionjeton) {
			car.SetMissionKill();
			car.coinCount+=1;
			car.SetCoinText ();
			Destroy ();
		}
		// With the tank flag set, reaching z below 15 in the player's exact lane also triggers
		// tankexp.
		if (transform.position.z < 15 && car.missiontankon&&car.curpos==finalPos) {
			car.tankexp ();
			car.SetMissionKill();
			car.coinCount+=1;
			car.SetCoinText ();
			Destroy ();
		}

		// Far behind or ahead, the vehicle is removed without an effect, because noblast is set
		// before Destroy.
		if (transform.position.z < -25) 
		{
			noblast = true;
			Destroy ();
		}
		if (transform.position.z  > 130) {
			noblast = true;
			Destroy ();
		}
	}

	/// <summary>
	/// Unless noblast is set, places and activates the first inactive blast object; if every one is
	/// in use, nothing is shown. The object is detached from its parent before being deactivated.
	/// </summary>
	public void Destroy()
	{
		if (!noblast) 
		{
			for (int i = 0; i < trafic.trafficBlastList.Count; i++) 
			{
				if (!trafic.trafficBlastList [i].activeInHierarchy) 
				{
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

/*
 * Recycles a roadside segment. When it falls 30 units behind the player, it jumps to 35 past obj,
 * asks the traffic generator for more traffic, and counts the wrap. On wrap number repeatCount,
 * LastChange shows the extras for sets 1 and 3. On the next wrap the count resets, and ChangeSet
 * hides those extras and advances to the next of four env sets.
 */
using UnityEngine;

public class Setsideproppositon : MonoBehaviour 
{
	public GameObject obj;
	public static int repeatCount=3;
	public GameObject[] env;

	public GameObject[] extraOb;
	public bool lastchangerequire;

	int count, currentSet;

	// Use this for initialization
	void Start () 
	{
		
	}

	void Update()
	{
		
		if (transform.position.z < GameObject.FindGameObjectWithTag ("mycar").transform.position.z - 30) 
		{
			transform.position = new Vector3 (6.5f, 0, obj.transform.position.z + 35);
			GameObject.FindGameObjectWithTag ("trafficmanager").GetComponent<TrafficGenerator> ().GenerateTraffic ();
			// With repeatCount 3, wraps 1 and 2 do nothing more, wrap 3 calls LastChange, and wrap
			// 4 resets the count and calls ChangeSet.
			count++;
			if (count == repeatCount)
			{
				LastChange ();

			}
			else if (count > repeatCount) 
			{
				count = 0;
				ChangeSet ();

			}

		}

		if (transform.position.z > GameObject.FindGameObjectWithTag ("mycar").transform.position.z +30 )
		{
			transform.position = new Vector3 (6.5f, 0, obj.transform.position.z + 35);

		}
	}

	public void ChangeSet()
	{
		if (lastchangerequire) {
			extraOb [0].SetActive (false);
			extraOb [1].SetActive (false);
			extraOb [2].SetActive (false);
			extraOb [3].SetActive (false);
		}
		currentSet++;
		if (currentSet > 3)
			currentSet = 0;
		
		
		for (int i = 0; i < env.Length; i++) 
		{
			env [i].SetActive (false);

		}
		env [currentSet].SetActive (true);
	
	
	}

	void LastChange()
	{
		if (lastchangerequire)
		{
			if (currentSet == 0)
			{
				
			}
			else if (currentSet == 1)
			{
				extraOb[0].SetActive(true);
				extraOb[1].SetActive(true);
			}
			else if (currentSet == 2)
			{
				
			}
			else if (currentSet == 3)
			{
				extraOb[2].SetActive(true);
				extraOb[3].SetActive(true);
			}
		}
	}
}

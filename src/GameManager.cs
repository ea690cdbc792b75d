/*
 * Drives a run: Start freezes game time and keeps the screen awake, PlayGame resumes time and
 * builds the road, and the Go coroutine plays a ready/go sequence before setting the car's
 * startRun flag. Completed and GameOver end a run by playing a clip, clearing the Levelloading
 * preference and animating a result panel. Completed takes 0.05 from stored petrol, and OnEnable
 * does the same when isLoaded is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public GameObject gameObjs;
	public RoadsGenerator road;
	public GameObject levelComplete;
	public GameObject gameOver;
	public CarMovement carMovement;
	public GameObject readyGo;
	public AudioClip licensece;
	public AudioClip correct;
	public AudioClip readies;
	public AudioClip go;
	public bool isLoaded;

	/// <summary>
	/// OnEnable runs before Start, so this check sees the serialized value of isLoaded; Start then
	/// clears it.
	/// </summary>
	private void OnEnable(){
		if (isLoaded) {

			PlayerPrefs.SetFloat ("petrol", PlayerPrefs.GetFloat ("petrol") - 0.05f);
		}
	}

	private void Start () {
		isLoaded = false;
		Time.timeScale = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void PlayGame(){
		Time.timeScale = 1;

		road.CreateRoad ();
	}

	/// <summary>
	/// Uses real-time waits because Start sets timeScale to 0, and scaled waits would not advance
	/// until PlayGame restores it.
	/// </summary>
	public IEnumerator Go(){
		AudioSource.PlayClipAtPoint (readies, Camera.main.transform.position);
		readyGo.SetActive (true);
		readyGo.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSecondsRealtime (1);
		readyGo.transform.GetChild (0).gameObject.SetActive (true);
		AudioSource.PlayClipAtPoint (go, Camera.main.transform.position);
		isLoaded = false;
		PlayerPrefs.SetInt ("Levelloading", 0);
		carMovement.startRun = true;
		yield return new WaitForSecondsRealtime (1);
		readyGo.SetActive (false);
	}

	public void Completed(){
		PlayerPrefs.SetFloat ("petrol", PlayerPrefs.GetFloat ("petrol") - 0.05f);
		AudioSource.PlayClipAtPoint (correct, Camera.main.transform.position);
		PlayerPrefs.SetInt ("Levelloading", 0);
		levelComplete.GetComponent<ButtonAnime> ().MoveToPosition ();
	}

	public void GameOver(){
		AudioSource.PlayClipAtPoint (licensece, Camera.main.transform.position);
		PlayerPrefs.SetInt ("Levelloading", 0);
		gameOver.GetComponent<ButtonAnime> ().MoveToPosition ();
	}
}

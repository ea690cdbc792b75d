/*
 * Shows the player's current mission, level and XP, and applies the reward once a mission has been
 * completed. Progress is kept in the PlayerPrefs keys Level, CurrentXp, MissionCount, NewMission
 * and diamond. SetLevelUI copies these into fields and the slider, and MissionSet rebuilds the
 * mission list and shows the entry for MissionCount. SetALL runs both, then, if NewMission is 1,
 * clears the flag, adds 3500 XP and possibly a diamond, and levels up when XP reaches the cap.
 * Start sizes the grids and calls SetALL; the remaining public methods only scroll or toggle
 * panels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MissionScript : MonoBehaviour 
{
	public Text missionTExt;
	/// <summary>
	/// Shown only when MissionCount is a multiple of 5, and hidden otherwise.
	/// </summary>
	public GameObject special;
	public Animator GoalAnim;
	public GridLayoutGroup grid;
	public GridLayoutGroup gridfacebook;

	public Slider levelSlider;
	public Text Level,xp;
	/// <summary>
	/// Cached from PlayerPrefs by SetLevelUI; maxLevelUpXp is not stored but derived as (lvl + 1) *
	/// 3500.
	/// </summary>
	int lvl,maxLevelUpXp,currentXp,missionCount;

	/// <summary>
	/// Mission texts are indexed from zero, while MissionCount is used as a one-based position into
	/// this list.
	/// </summary>
	List<string> mission;
	public GameObject[] levelObj;
	 
	public Sprite tick;
	/// <summary>
	/// tickMe marks the first n entries with tick, so this array needs at least as many entries as
	/// the highest level passed to it.
	/// </summary>
	public Image[] tickImage;
	public GameObject levelUp;
	public Image giftImage;
	/// <summary>
	/// Indexed by level minus one, so entry 0 is the gift for level 1.
	/// </summary>
	public Sprite[] levelgift;

	public Scrollbar scrollBar;
	/// <summary>
	/// PlayerLevel hides the first five of these.
	/// </summary>
	public GameObject[] forceHide;

	void Start () 
	{
		// Each cell spans the full screen width and an eighth of its height. Screen.height / 8 is
		// integer division, so 1920 and 1921 pixels both give 240.
		grid.cellSize = new Vector2 (Screen.width, Screen.height / 8);
		gridfacebook.cellSize = new Vector2 (Screen.width, Screen.height / 8);
		SetALL ();
	}

	/// <summary>
	/// Moves the scrollbar 0.2 toward zero per call, and only while it is above zero.
	/// </summary>
	public void ScrollDwn()
	{
		if (scrollBar.value > 0) 
		{
			scrollBar.value -= 0.2f;
		}
	}

	public void scrollUp()
	{
		// The 0.9 limit still allows the step from about 0.8 to about 1.0.
		if (scrollBar.value < 0.9f) 
		{
			scrollBar.value += 0.2f;
		
		}
	}





	/// <summary>
	/// Order matters. SetLevelUI must run before MissionSet, which indexes the list by
	/// missionCount, and before the reward block, which builds on the cached currentXp and
	/// maxLevelUpXp.
	/// </summary>
	public void SetALL()
	{
		// A fresh list on each call keeps MissionSet from appending a second copy of every mission
		// when SetALL runs again.
		mission = new List<string>();

		SetLevelUI ();
		MissionSet ();

		// A value of 1 marks a completed mission whose reward is still due. Resetting it to 0
		// first means the reward is applied once per flag.
		if (PlayerPrefs.GetInt ("NewMission") == 1) 
		{
			PlayerPrefs.SetInt ("NewMission", 0);
			GoalAnim.Play ("showmission");

			// Grants one diamond when missionCount is 1, 6, 11, 16 and so on: (6 - 1) % 5 is 0,
			// while (7 - 1) % 5 is 1.
			if (missionCount != 2 && (missionCount - 1) % 5 == 0) 
			{
				PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 1);
			}

			// Adds 3500 to the XP cached by the first SetLevelUI call, then rereads the stored
			// value.
			PlayerPrefs.SetInt ("CurrentXp", currentXp + 3500);
			currentXp = PlayerPrefs.GetInt ("CurrentXp");

			// Levels up when XP lands exactly on the cap. Every mission adds 3500 and the cap is
			// (lvl + 1) * 3500, so starting from 0 XP, level 0 needs one mission (3500 = 3500) and
			// level 1 needs two (3500, then 7000).
			if (currentXp == maxLevelUpXp) 
			{

				// XP restarts at 0 and the stored level rises. Gift then reads the new level, so
				// reaching level 2 shows levelgift[1] and ticks the first two images.
				PlayerPrefs.SetInt ("CurrentXp", 0);
				PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
				Gift (PlayerPrefs.GetInt ("Level"));
				levelUp.SetActive (true);
				// Level n shows levelgift[n-1] here, as Gift does.
				levelUp.GetComponentInChildren<Image> ().overrideSprite = levelgift [PlayerPrefs.GetInt ("Level") - 1];
			}
			// Reloads the fields and slider from PlayerPrefs so they show the added XP, or the new
			// level and its larger cap.
			SetLevelUI ();	
		}
		else 
		{
			GoalAnim.Play ("showmissionnormal");
		}
	

		// Uses lvl from the latest SetLevelUI call, so after a level-up the ticks include the new
		// level.
		tickMe (lvl);
	}

	public void levelUpButton()
	{
		levelUp.SetActive (false);
	}

	/// <summary>
	/// Marks tickImage entries 0 to j - 1 with the tick sprite; a j of 0 changes nothing. Entries
	/// that are already ticked are left as they are and never cleared.
	/// </summary>
	void tickMe(int j)
	{
		for (int a = 0; a < j; a++)
		{
			tickImage [a].overrideSprite = tick;
		}
	}

	/// <summary>
	/// Shows the gift for level i and ticks every level up to i. i must be at least 1 because of
	/// the i - 1 index.
	/// </summary>
	void Gift(int i)
	{
		giftImage.overrideSprite = levelgift [i - 1];
		tickMe (i);

	}

	/// <summary>
	/// Opens both level panels and hides the five forceHide objects. BackButton closes the panels
	/// but does not reactivate those objects.
	/// </summary>
	public void PlayerLevel()
	{
		levelObj [0].SetActive (true);
		levelObj [1].SetActive (true);
		forceHide [0].SetActive (false);
		forceHide [1].SetActive (false);
		forceHide [2].SetActive (false);
		forceHide [3].SetActive (false);
		forceHide [4].SetActive (false);
	}
	public void BackButton()
	{
		levelObj [0].SetActive (false);
		levelObj [1].SetActive (false);
	}

	/// <summary>
	/// Copies progress from PlayerPrefs into the fields and UI. Keys that were never set read as 0,
	/// so a new player sees level 0 and 0/3500 XP.
	/// </summary>
	void SetLevelUI()
	{
		lvl = PlayerPrefs.GetInt ("Level");
		missionCount = PlayerPrefs.GetInt ("MissionCount");

		// The cap grows by 3500 per level: level 0 needs 3500 and level 4 needs 17500.
		maxLevelUpXp = (lvl + 1) * 3500;
		currentXp = PlayerPrefs.GetInt ("CurrentXp");
		

		levelSlider.maxValue = maxLevelUpXp;
		levelSlider.value = currentXp;

		// Concatenating with string.Empty turns the ints into text, for example "3500/7000" at
		// level 1.
		Level.text = string.Empty + lvl;
		xp.text = string.Empty + currentXp + "/" + maxLevelUpXp;
	}


	/// <summary>
	/// Rebuilds the mission texts in order and shows the one at position missionCount, counted from
	/// 1. It relies on SetLevelUI having loaded missionCount and on SetALL having just created an
	/// empty list.
	/// </summary>
	void MissionSet()
	{
		
		mission.Add("Pass 1 checkpoints");
		mission.Add("Earn 7 coins");
		mission.Add("Destroy 3 vehicles");
		mission.Add("Cover 1500 meters distance");
		mission.Add("Pass 2 checkpoints");
		mission.Add("Earn 10 coins");
		mission.Add("Destroy 7 vehicles");
		mission.Add("Cover 800 meters distance at the Center of lane");
		mission.Add("Pass 3 checkpoints");   
		mission.Add("Earn 15 coins");
		mission.Add("Destroy 10 vehicles");
		mission.Add("Cover 2800 meters distance");
		mission.Add("Pass 4 checkpoints");
		mission.Add("Earn 20 coins");
		mission.Add("Destroy 2 vehicles with Monster Truck");
		mission.Add("Cover 4500 meters distance");
		mission.Add("Destroy 15 vehicles");
		mission.Add("Earn 35 coins");
		mission.Add("Destroy 7 vehicles with Monster Truck");
		mission.Add("Cover 6800 meters distance");
		mission.Add("Cover 800 meters distance at the right of lane");
		mission.Add("Earn 40 coins");
		mission.Add("Destroy 7 vehicles during boost");
		mission.Add("Cover 900 meters distance at the left of lane");
		mission.Add("Pass 6 checkpoints");
		mission.Add("Earn 45 coins");
		mission.Add("Destroy 16 vehicles");
		mission.Add("Cover 920 meters distance at the right of lane");
		mission.Add("Destroy 10 vehicles during boost");
		mission.Add("Earn 50 coins");
		mission.Add("Destroy 18 vehicles");
		mission.Add("Cover 1100 meters distance at the center of lane");  
		mission.Add("Destroy 9 vehicles with Monster Truck");
		mission.Add("Earn 55 coins");
		mission.Add("Destroy 20 vehicles");
		mission.Add("Cover 1440 meters distance at the center of lane");
		mission.Add("Cover 7400 meters distance");
		mission.Add("Earn 60 coins");
		mission.Add("Destroy 22 vehicles");
		mission.Add("Cover 1560 meters distance at the center of lane");
		mission.Add("Cover 7900 meters distance");
		mission.Add("Earn 65 coins");
		mission.Add("Destroy 24 vehicles");
		mission.Add("Cover 1540 meters distance at the left of lane");
		mission.Add("Cover 8400 meters distance");
		mission.Add("Earn 70 coins");
		mission.Add("Destroy 8 vehicles with Tank");
		mission.Add("Cover 1780 meters distance at the right of lane");
		mission.Add("Pass 8 checkpoints");   
		mission.Add("Earn 75 coins");
		mission.Add("Destroy 10 vehicles with Tank");
		mission.Add("Cover 1830 meters distance at the right of lane");
		mission.Add("Pass 9 checkpoints");
		mission.Add("Destroy 11 vehicles with Tank");
		mission.Add("Cover 2430 meters distance at the center of lane");
		mission.Add("Destroy 26 vehicles");
		mission.Add("Cover 10500 meters distance");
		mission.Add("Pass 10 checkpoints");
		mission.Add("Earn 80 coins");
		mission.Add("Destroy 12 vehicles with Monster Truck");
		mission.Add("Cover 2340 meters distance at the left of lane");
		mission.Add("Destroy 28 vehicles");
		mission.Add("Earn 85 coins");
		mission.Add("Destroy 11 vehicles with Tank");
		mission.Add("Cover 12500 meters distance");
		mission.Add("Cover 2690 meters distance at the right of lane");
		mission.Add("Destroy 30 vehicles");
		mission.Add("Cover 13600 meters distance");    
		mission.Add("Pass 14 checkpoints");
		mission.Add("Earn 90 coins");
		mission.Add("Destroy 14 vehicles with Monster Truck");
		mission.Add("Cover 3340 meters distance at the left of lane");
		mission.Add("Destroy 32 vehicles");
		mission.Add("Earn 100 coins");
		mission.Add("Destroy 14 vehicles with Tank");
		mission.Add("Cover 17500 meters distance");
		mission.Add("Cover 4680 meters distance at the right of lane");
		mission.Add("Destroy 15 vehicles with Tank");
		mission.Add("Cover 18400 meters distance");
		mission.Add("Destroy 34 vehicles");
		mission.Add("Earn 110 coins");
		mission.Add("Destroy 15 vehicles with Monster Truck");
		mission.Add("Cover 19800 meters distance");
		mission.Add("Cover 4780 meters distance at the right of lane");
		mission.Add("Earn 120 coins");
		mission.Add("Destroy 16 vehicles during boost");
		mission.Add("Cover 6460 meters distance at the left of lane");
		mission.Add("Pass 21 checkpoints");
		mission.Add("Earn 130 coins");    
		mission.Add("Destroy 36 vehicles");
		mission.Add("Cover 6890 meters distance at the right of lane");
		mission.Add("Cover 23800 meters distance");
		mission.Add("Destroy 38 vehicles");
		mission.Add("Earn 140 coins");
		mission.Add("Destroy 16 vehicles with Monster Truck");
		mission.Add("Cover 24400 meters distance");
		mission.Add("Cover 7890 meters distance at the right of lane");
		mission.Add("Earn 150 coins");
		mission.Add("Destroy 20 vehicles during boost");
		mission.Add("Cover 7690 meters distance at the left of lane");
		mission.Add("Pass 25 checkpoints");
		mission.Add("Earn 160 coins");
		mission.Add("Destroy 40 vehicles");
		mission.Add("Cover 8760 meters distance at the right of lane");
		mission.Add("Destroy 25 vehicles during boost");
		mission.Add("Cover 25800 meters distance");
		mission.Add("Destroy 42 vehicles");
		mission.Add("Earn 170 coins");   
		mission.Add("Destroy 9 vehicles with Zombie Killer Bike");
		mission.Add("Cover 26300 meters distance");
		mission.Add("Cover 8880 meters distance at the right of lane");
		mission.Add("Earn 180 coins");
		mission.Add("Destroy 27 vehicles during boost");
		mission.Add("Cover 12470 meters distance at the center of lane");
		mission.Add("Pass 27 checkpoints");
		mission.Add("Earn 190 coins");
		mission.Add("Destroy 45 vehicles");
		mission.Add("Cover 9870 meters distance at the right of lane");
		mission.Add("Destroy 28 vehicles during boost");
		mission.Add("Cover 27200 meters distance");
		mission.Add("Cover 27600 meters distance");
		mission.Add("Destroy 46 vehicles");    
		mission.Add("Earn 200 coins");
		mission.Add("Destroy 11 vehicles with Zombie Killer Bike");
		mission.Add("Cover 28100 meters distance");
		mission.Add("Cover 9980 meters distance at the right of lane");
		mission.Add("Earn 220 coins");
		mission.Add("Destroy 34 vehicles during boost");
		mission.Add("Cover 14500 meters distance at the center of lane");
		mission.Add("Pass 28 checkpoints");
		mission.Add("Earn 230 coins");
		mission.Add("Destroy 47 vehicles");
		mission.Add("Cover 10300 meters distance at the right of lane");
		mission.Add("Destroy 35 vehicles during boost");
		mission.Add("Cover 28700 meters distance");
		mission.Add("Earn 250 coins");
		mission.Add("Cover 29200 meters distance");
		mission.Add("Destroy 48 vehicles");
		mission.Add("Earn 260 coins");
		mission.Add("Destroy 15 vehicles with Zombie Killer Bike");
		mission.Add("Cover 29700 meters distance");
		mission.Add("Cover 10400 meters distance at the right of lane");    
		mission.Add("Earn 270 coins");
		mission.Add("Destroy 36 vehicles during boost");
		mission.Add("Cover 14100 meters distance at the center of lane");
		mission.Add("Pass 29 checkpoints");
		mission.Add("Earn 280 coins");
		mission.Add("Destroy 49 vehicles");
		mission.Add("Cover 10100 meters distance at the right of lane");
		mission.Add("Destroy 37 vehicles during boost");
		mission.Add("Cover 30100 meters distance");
		mission.Add("Earn 290 coins");
		mission.Add("Destroy 10 vehicles with Jet Plane");
		mission.Add("Cover 31200 meters distance");   
		mission.Add("Destroy 50 vehicles");
		mission.Add("Earn 300 coins");
		mission.Add("Destroy 16 vehicles with Zombie Killer Bike");
		mission.Add("Cover 31700 meters distance");
		mission.Add("Destroy 12 vehicles with Tank");
		mission.Add("Earn 310 coins");
		mission.Add("Destroy 37 vehicles during boost");
		mission.Add("Cover 14300 meters distance at the center of lane");
		mission.Add("Pass 31 checkpoints");
		mission.Add("Earn 320 coins");
		mission.Add("Destroy 51 vehicles");
		mission.Add("Cover 11890 meters distance at the right of lane");
		mission.Add("Destroy 38 vehicles during boost");
		mission.Add("Cover 32800 meters distance");
		mission.Add("Earn 330 coins");  
		mission.Add("Destroy 25 vehicles with Jet Plane");
		mission.Add("Destroy 16 vehicles with monster");
		mission.Add("Cover 33480 meters distance");
		mission.Add("Destroy 52 vehicles");
		mission.Add("Earn 340 coins");
		mission.Add("Destroy 18 vehicles with Zombie Killer Bike");
		mission.Add("Cover 33890 meters distance");
		mission.Add("Destroy 16 vehicles with Tank");
		mission.Add("Earn 350 coins");
		mission.Add("Destroy 34 vehicles during boost");
		mission.Add("Cover 14890 meters distance at the center of lane");
		mission.Add("Pass 33 checkpoints");
		mission.Add("Earn 360 coins");
		mission.Add("Destroy 53 vehicles");
		mission.Add("Cover 8500 meters distance at the left of lane");
		mission.Add("Destroy 35 vehicles during boost");
		mission.Add("Cover 34300 meters distance");
		mission.Add("Earn 400 coins");
		mission.Add("Destroy 27 vehicles with Jet Plane");  
		mission.Add("Destroy 15 vehicles with tank");
		mission.Add("Earn 450 coins");
		mission.Add("Pass 34 checkpoints");
		mission.Add("Cover 34600 meters distance");
		mission.Add("Destroy 54 vehicles");
		mission.Add("Earn 500 coins");
		mission.Add("Destroy 20 vehicles with Zombie Killer Bike");
		mission.Add("Cover 35700 meters distance");
		mission.Add("Destroy 20 vehicles with Tank");
		mission.Add("Earn 550 coins");
		mission.Add("Destroy 36 vehicles during boost");
		mission.Add("Cover 14990 meters distance at the center of lane");
		mission.Add("Pass 35 checkpoints");
		mission.Add("Earn 600 coins");
		mission.Add("Destroy 55 vehicles");
		mission.Add("Cover 10890 meters distance at the left of lane");
		mission.Add("Destroy 37 vehicles during boost");
		mission.Add("Cover 36780 meters distance");
		mission.Add("Earn 650 coins");
		mission.Add("Destroy 30 vehicles with Jet Plane");
		mission.Add("Pass 40 checkpoints");
		// This last entry is shown once missionCount equals the length of the list.
		mission.Add("Enjoy Unlimited Run");

	
		// A missionCount of 1 selects the first text, "Pass 1 checkpoints".
		missionTExt.text = mission [missionCount - 1];
		// Every fifth mission (5, 10, 15 and so on) shows the special object. The else branch
		// hides it again because the same object stays in the scene between calls.
		if (missionCount % 5 == 0)
		{
			special.SetActive (true);
		}
		else
		{
			special.SetActive (false);
		}
		
	}

}

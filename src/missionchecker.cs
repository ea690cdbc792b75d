/*
 * Reads a saved mission number when the scene starts and turns on one of four mission objects,
 * giving that object's mission component a target and the text to show. Start calls ReadMission,
 * which loads the integer stored under the PlayerPrefs key "MissionCount", keeps it in
 * missionnumber and passes it to SetMission. SetMission's switch picks both the missionType slot
 * and the component type to fetch: slot 0 gets CheckpointMission, 1 CoinsMission, 2 DestroyMission
 * and 3 DistanceMission. The missionType array must be filled in that slot order before Start
 * runs, because nothing here fills or checks it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once, before the first frame update, so the mission comes from the value saved
/// at that moment. Writing a new "MissionCount" later in the same scene does not change the active
/// mission, because nothing here reads the key again.
/// </summary>
public class missionchecker : MonoBehaviour
{
		/// <summary>
		/// Holds the value read from PlayerPrefs. It is written once in ReadMission and passed
		/// straight on to SetMission. No other code in the class reads it afterwards.
		/// </summary>
		private int missionnumber;
		public CarMovement car;
		/// <summary>
		/// Needs at least four entries set in the Unity Inspector: slot 0 with a CheckpointMission,
		/// slot 1 a CoinsMission, slot 2 a DestroyMission and slot 3 a DistanceMission. A shorter
		/// array throws IndexOutOfRangeException in SetMission for the slot it reaches. A slot
		/// whose object lacks the expected component makes GetComponent return null, so the
		/// SetMission call after it throws NullReferenceException.
		/// </summary>
		public GameObject[] missionType;

		// Use this for initialization
		void Start ()
		{
				// Passes straight to ReadMission, so the mission is set up before this component's
				// first Update. Other scripts' Start methods in the same frame may run before or
				// after this one, because Unity sets no order of Start calls between scripts
				// unless a script execution order is configured.
				ReadMission ();
		}

		/// <summary>
		/// Loads the stored mission number and applies it. It is private and called only from
		/// Start, so SetMission runs once for each instance of this component.
		/// </summary>
		private void ReadMission ()
		{
				// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a fresh
				// install reaches SetMission with 0. The key is case-sensitive, so a different
				// spelling elsewhere reads a separate entry that also returns 0.
				missionnumber = PlayerPrefs.GetInt ("MissionCount");
				// Passes the value on unchanged, with no clamping or range check, so the saved
				// number alone decides the case. Example: a stored 12 selects case 12, which turns
				// on missionType[3] and gives its DistanceMission 2800 meters with lane value 1.
				SetMission (missionnumber); 
		}

		public void FacebookShare ()
		{
			
		}

		/// <summary>
		/// Maps one mission number to one objective. Each case does two steps: it calls
		/// SetActive(true) on one missionType entry, then fetches that entry's mission component
		/// and calls its SetMission with target numbers and a display text. Nothing here turns
		/// other entries off, so any entry already active in the scene stays active next to the
		/// chosen one.
		/// </summary>
		private void SetMission (int i)
		{
				// Only values listed as cases do anything. Zero, negative numbers and anything
				// above 209 fall through the switch without activating an object or setting text.
				// No default branch exists, so those values produce no error or log either.
				switch (i) {
				// Cases 1 to 16 cycle the slots in a fixed order, with (i - 1) % 4 giving the
				// slot. So 1 uses slot 0, 2 slot 1, 3 slot 2, 4 slot 3, 5 slot 0 again, and so on
				// up to 16 on slot 3.
				case 1:
						// Activation comes before configuration. If the object was inactive,
						// SetActive(true) runs its OnEnable at once, and also Awake on its first
						// activation, so both happen before SetMission below. The component's
						// Start waits until just before its first Update, so it comes after
						// SetMission.
						missionType [0].SetActive (true);
						// CheckpointMission.SetMission takes one count and one text. The number
						// and the text are separate literals: changing the 1 does not change "Pass
						// 1 checkpoints". Both must be edited together to keep the shown text in
						// step with the target.
						missionType [0].GetComponent<CheckpointMission> ().SetMission (1, "Pass 1 checkpoints");
						break;
				case 2:
						missionType [1].SetActive (true);
						// CoinsMission.SetMission also takes one count and a text, and again the 7
						// and the 7 inside the string match only because both were typed that way.
						// The coin target grows at each later coin case, from 7 here to 650 at
						// case 207.
						missionType [1].GetComponent<CoinsMission> ().SetMission (7, "Earn 7 coins");
						break;
				case 3:
						missionType [2].SetActive (true);
						// DestroyMission.SetMission takes two numbers before the text. The second
						// is the vehicle count in the text, 3 here. The first goes with the
						// wording: in these cases 1 pairs with plain text, 2 with "during boost",
						// 3 with "Monster Truck", 4 with "Tank", 5 with "Zombie Killer Bike" and 6
						// with "Jet Plane".
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 3, "Destroy 3 vehicles");
						break;
				case 4:
						missionType [3].SetActive (true);
						// DistanceMission.SetMission also takes two numbers before the text, and
						// the second is the meter count shown in it. The first pairs with the lane
						// wording in every case: 1 with no lane, 2 with "Center of lane", 3 with
						// "left of lane" and 4 with "right of lane".
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 1500, "Cover 1500 meters distance");
						break;
				case 5:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (2, "Pass 2 checkpoints");
						break;
				case 6:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (10, "Earn 10 coins");
						break;
				case 7:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 7, "Destroy 7 vehicles");
						break;
				case 8:
						missionType [3].SetActive (true);
						// First distance case with lane value 2. Its 800 meters is below the 1500
						// of case 4, because runs tied to a lane use their own smaller targets.
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 800, "Cover 800 meters distance at the Center of lane");
						break;
				case 9:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (3, "Pass 3 checkpoints");
						break;
				case 10:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (15, "Earn 15 coins");
						break;
				case 11:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 10, "Destroy 10 vehicles");
						break;
				case 12:
						missionType [3].SetActive (true);
						// Plain distance runs (first argument 1) ask for more meters at each later
						// case: 1500 at case 4, 2800 here, and on up to 36780 at case 206. Runs
						// tied to a lane use their own targets and do not follow that order.
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 2800, "Cover 2800 meters distance");
						break;
				case 13:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (4, "Pass 4 checkpoints");
						break;
				case 14:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (20, "Earn 20 coins");
						break;
				case 15:
						missionType [2].SetActive (true);
						// First destroy case with first argument 3, paired with "Monster Truck" in
						// the text. Its count of 2 is lower than the plain destroy targets around
						// it, which reached 10 by case 11.
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 2, "Destroy 2 vehicles with Monster Truck");
						break;
				case 16:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 4500, "Cover 4500 meters distance");
						break;
				// The fixed four-slot cycle ends here. By the rule of cases 1 to 16, case 17 would
				// use slot 0, but it uses slot 2, and case 18 uses slot 1. From here on the slot
				// must be read from each case, so replacing the switch with a formula on i would
				// change which objective some numbers give.
				case 17:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 15, "Destroy 15 vehicles");
						break;
				case 18:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (35, "Earn 35 coins");
						break;
				case 19:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 7, "Destroy 7 vehicles with Monster Truck");
						break;
				case 20:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 6800, "Cover 6800 meters distance");
						break;
				case 21:
						missionType [3].SetActive (true);
						// First distance case with lane value 4, paired with "right of lane".
						// Cases 20 and 21 both activate missionType[3], so two distance missions
						// come in a row. They differ only in lane value and target.
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 800, "Cover 800 meters distance at the right of lane");
						break;
				case 22:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (40, "Earn 40 coins");
						break;
				case 23:
						missionType [2].SetActive (true);
						// First destroy case with first argument 2, paired with "during boost" in
						// the text. The second argument, 7, is the vehicle count.
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 7, "Destroy 7 vehicles during boost");
						break;
				case 24:
						missionType [3].SetActive (true);
						// First distance case with lane value 3, paired with "left of lane", at
						// 900 meters.
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 900, "Cover 900 meters distance at the left of lane");
						break;
				case 25:
						missionType [0].SetActive (true);
						// Checkpoint targets grow at each later checkpoint case: 1, 2, 3 and 4 in
						// the first cycle, 6 here, then on up to 40 at case 209. After case 16,
						// checkpoint cases come less often. Cases 17 to 24 have none, and the next
						// ones after this are 49, 53 and 58.
						missionType [0].GetComponent<CheckpointMission> ().SetMission (6, "Pass 6 checkpoints");
						break;
				case 26:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (45, "Earn 45 coins");
						break;
				case 27:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 16, "Destroy 16 vehicles");
						break;
				case 28:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 920, "Cover 920 meters distance at the right of lane");
						break;
				case 29:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 10, "Destroy 10 vehicles during boost");
						break;
				case 30:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (50, "Earn 50 coins");
						break;
				case 31:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 18, "Destroy 18 vehicles");
						break;
				case 32:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 1100, "Cover 1100 meters distance at the Center of lane");
						break;
				case 33:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 9, "Destroy 9 vehicles with Monster Truck");
						break;
				case 34:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (55, "Earn 55 coins");
						break;
				case 35:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 20, "Destroy 20 vehicles");
						break;
				case 36:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 1440, "Cover 1440 meters distance at the Center of lane");
						break;
				case 37:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 7400, "Cover 7400 meters distance");
						break;
				case 38:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (60, "Earn 60 coins");
						break;
				case 39:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 22, "Destroy 22 vehicles");
						break;
				case 40:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 1560, "Cover 1560 meters distance at the Center of lane");
						break;
				case 41:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 7900, "Cover 7900 meters distance");
						break;
				case 42:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (65, "Earn 65 coins");
						break;
				case 43:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 24, "Destroy 24 vehicles");
						break;
				case 44:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 1540, "Cover 1540 meters distance at the left of lane");
						break;
				case 45:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 8400, "Cover 8400 meters distance");
						break;
				case 46:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (70, "Earn 70 coins");
						break;
				case 47:
						missionType [2].SetActive (true);
						// First destroy case with first argument 4, paired with "Tank" in the
						// text.
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 8, "Destroy 8 vehicles with Tank");
						break;
				case 48:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 1780, "Cover 1780 meters distance at the right of lane");
						break;
				case 49:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (8, "Pass 8 checkpoints");
						break;
				case 50:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (75, "Earn 75 coins");
						break;
				case 51:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 10, "Destroy 10 vehicles with Tank");
						break;
				case 52:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 1830, "Cover 1830 meters distance at the right of lane");
						break;
				case 53:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (9, "Pass 9 checkpoints");
						break;
				case 54:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 11, "Destroy 11 vehicles with Tank");
						break;
				case 55:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 2430, "Cover 2430 meters distance at the Center of lane");
						break;
				case 56:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 26, "Destroy 26 vehicles");
						break;
				case 57:
						missionType [3].SetActive (true);
						// First plain distance target above 10000 meters. The targets keep rising
						// to 36780 and are passed as int literals, well within the int range.
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 10500, "Cover 10500 meters distance");
						break;
				case 58:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (10, "Pass 10 checkpoints");
						break;
				case 59:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (80, "Earn 80 coins");
						break;
				case 60:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 12, "Destroy 12 vehicles with Monster Truck");
						break;
				case 61:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 2340, "Cover 2340 meters distance at the left of lane");
						break;
				case 62:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 28, "Destroy 28 vehicles");
						break;
				case 63:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (85, "Earn 85 coins");
						break;
				case 64:
						missionType [2].SetActive (true);
						// Passes the same arguments and text as case 54, (4, 11, "Destroy 11
						// vehicles with Tank"), so mission numbers 54 and 64 set up the same
						// objective. Editing one case leaves the other as it is.
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 11, "Destroy 11 vehicles with Tank");
						break;
				case 65:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 12500, "Cover 12500 meters distance");
						break;
				case 66:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 2690, "Cover 2690 meters distance at the right of lane");
						break;
				case 67:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 30, "Destroy 30 vehicles");
						break;
				case 68:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 13600, "Cover 13600 meters distance");
						break;
				case 69:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (14, "Pass 14 checkpoints");
						break;
				case 70:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (90, "Earn 90 coins");
						break;
				case 71:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 14, "Destroy 14 vehicles with Monster Truck");
						break;
				case 72:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 3340, "Cover 3340 meters distance at the left of lane");
						break;
				case 73:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 32, "Destroy 32 vehicles");
						break;
				case 74:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (100, "Earn 100 coins");
						break;
				case 75:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 14, "Destroy 14 vehicles with Tank");
						break;
				case 76:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 17500, "Cover 17500 meters distance");
						break;
				case 77:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 4680, "Cover 4680 meters distance at the right of lane");
						break;
				case 78:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 15, "Destroy 15 vehicles with Tank");
						break;
				case 79:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 18400, "Cover 18400 meters distance");
						break;
				case 80:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 34, "Destroy 34 vehicles");
						break;
				case 81:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (110, "Earn 110 coins");
						break;
				case 82:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 15, "Destroy 15 vehicles with Monster Truck");
						break;
				case 83:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 19800, "Cover 19800 meters distance");
						break;
				case 84:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 4780, "Cover 4780 meters distance at the right of lane");
						break;
				case 85:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (120, "Earn 120 coins");
						break;
				case 86:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 16, "Destroy 16 vehicles during boost");
						break;
				case 87:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 6460, "Cover 6460 meters distance at the left of lane");
						break;
				case 88:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (21, "Pass 21 checkpoints");
						break;
				case 89:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (130, "Earn 130 coins");
						break;
				case 90:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 36, "Destroy 36 vehicles");
						break;
				case 91:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 6890, "Cover 6890 meters distance at the right of lane");
						break;
				case 92:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 23800, "Cover 23800 meters distance");
						break;
				case 93:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 38, "Destroy 38 vehicles");
						break;
				case 94:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (140, "Earn 140 coins");
						break;
				case 95:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 16, "Destroy 16 vehicles with Monster Truck");
						break;
				case 96:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 24400, "Cover 24400 meters distance");
						break;
				case 97:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 7890, "Cover 7890 meters distance at the right of lane");
						break;
				case 98:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (150, "Earn 150 coins");
						break;
				case 99:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 20, "Destroy 20 vehicles during boost");
						break;
				case 100:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 7690, "Cover 7690 meters distance at the left of lane");
						break;
				case 101:
						missionType [0].SetActive (true);
						// Checkpoint targets jump from 14 at case 69 to 21 at case 88 and to 25
						// here. These steps are far larger than the steps of 1 through cases 1 to
						// 13.
						missionType [0].GetComponent<CheckpointMission> ().SetMission (25, "Pass 25 checkpoints");
						break;
				case 102:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (160, "Earn 160 coins");
						break;
				case 103:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 40, "Destroy 40 vehicles");
						break;
				case 104:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 8760, "Cover 8760 meters distance at the right of lane");
						break;
				case 105:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 25, "Destroy 25 vehicles during boost");
						break;
				case 106:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 25800, "Cover 25800 meters distance");
						break;
				case 107:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 42, "Destroy 42 vehicles");
						break;
				case 108:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (170, "Earn 170 coins");
						break;
				case 109:
						missionType [2].SetActive (true);
						// First destroy case with first argument 5, paired with "Zombie Killer
						// Bike" in the text.
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 9, "Destroy 9 vehicles with Zombie Killer Bike");
						break;
				case 110:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 26300, "Cover 26300 meters distance");
						break;
				case 111:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 8880, "Cover 8880 meters distance at the right of lane");
						break;
				case 112:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (180, "Earn 180 coins");
						break;
				case 113:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 27, "Destroy 27 vehicles during boost");
						break;
				case 114:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 12470, "Cover 12470 meters distance at the Center of lane");
						break;
				case 115:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (27, "Pass 27 checkpoints");
						break;
				case 116:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (190, "Earn 190 coins");
						break;
				case 117:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 45, "Destroy 45 vehicles");
						break;
				case 118:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 9870, "Cover 9870 meters distance at the right of lane");
						break;
				case 119:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 28, "Destroy 28 vehicles during boost");
						break;
				case 120:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 27200, "Cover 27200 meters distance");
						break;
				case 121:
						missionType [3].SetActive (true);
						// Cases 120 and 121 both set a plain distance run on slot 3, with targets
						// only 400 meters apart, 27200 and 27600.
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 27600, "Cover 27600 meters distance");
						break;
				case 122:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 46, "Destroy 46 vehicles");
						break;
				case 123:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (200, "Earn 200 coins");
						break;
				case 124:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 11, "Destroy 11 vehicles with Zombie Killer Bike");
						break;
				case 125:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 28100, "Cover 28100 meters distance");
						break;
				case 126:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 9980, "Cover 9980 meters distance at the right of lane");
						break;
				case 127:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (220, "Earn 220 coins");
						break;
				case 128:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 34, "Destroy 34 vehicles during boost");
						break;
				case 129:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 14500, "Cover 14500 meters distance at the Center of lane");
						break;
				case 130:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (28, "Pass 28 checkpoints");
						break;
				case 131:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (230, "Earn 230 coins");
						break;
				case 132:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 47, "Destroy 47 vehicles");
						break;
				case 133:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 10300, "Cover 10300 meters distance at the right of lane");
						break;
				case 134:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 35, "Destroy 35 vehicles during boost");
						break;
				case 135:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 28700, "Cover 28700 meters distance");
						break;
				case 136:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (250, "Earn 250 coins");
						break;
				case 137:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 29200, "Cover 29200 meters distance");
						break;
				case 138:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 48, "Destroy 48 vehicles");
						break;
				case 139:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (260, "Earn 260 coins");
						break;
				case 140:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 15, "Destroy 15 vehicles with Zombie Killer Bike");
						break;
				case 141:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 29700, "Cover 29700 meters distance");
						break;
				case 142:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 10400, "Cover 10400 meters distance at the right of lane");
						break;
				case 143:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (270, "Earn 270 coins");
						break;
				case 144:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 36, "Destroy 36 vehicles during boost");
						break;
				case 145:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 14100, "Cover 14100 meters distance at the Center of lane");
						break;
				case 146:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (29, "Pass 29 checkpoints");
						break;
				case 147:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (280, "Earn 280 coins");
						break;
				case 148:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 49, "Destroy 49 vehicles");
						break;
				case 149:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 10100, "Cover 10100 meters distance at the right of lane");
						break;
				case 150:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 37, "Destroy 37 vehicles during boost");
						break;
				case 151:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 30100, "Cover 30100 meters distance");
						break;
				case 152:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (290, "Earn 290 coins");
						break;
				case 153:
						missionType [2].SetActive (true);
						// First destroy case with first argument 6, paired with "Jet Plane" in the
						// text. 6 is the highest first argument passed to DestroyMission in this
						// switch.
						missionType [2].GetComponent<DestroyMission> ().SetMission (6, 10, "Destroy 10 vehicles with Jet Plane");
						break;
				case 154:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 31200, "Cover 31200 meters distance");
						break;
				case 155:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 50, "Destroy 50 vehicles");
						break;
				case 156:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (300, "Earn 300 coins");
						break;
				case 157:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 16, "Destroy 16 vehicles with Zombie Killer Bike");
						break;
				case 158:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 31700, "Cover 31700 meters distance");
						break;
				case 159:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 12, "Destroy 12 vehicles with Tank");
						break;
				case 160:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (310, "Earn 310 coins");
						break;
				case 161:
						missionType [2].SetActive (true);
						// Same arguments as case 150 and the later case 205, (2, 37, "Destroy 37
						// vehicles during boost"). Other cases also repeat earlier ones exactly:
						// 171 repeats 95, 179 repeats 128, 185 repeats 134, 189 repeats 78 and 199
						// repeats 144. Each of these numbers is a separate case, so a change to
						// one copy does not reach the others.
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 37, "Destroy 37 vehicles during boost");
						break;
				case 162:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 14300, "Cover 14300 meters distance at the Center of lane");
						break;
				case 163:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (31, "Pass 31 checkpoints");
						break;
				case 164:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (320, "Earn 320 coins");
						break;
				case 165:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 51, "Destroy 51 vehicles");
						break;
				case 166:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (4, 11890, "Cover 11890 meters distance at the right of lane");
						break;
				case 167:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 38, "Destroy 38 vehicles during boost");
						break;
				case 168:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 32800, "Cover 32800 meters distance");
						break;
				case 169:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (330, "Earn 330 coins");
						break;
				case 170:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (6, 25, "Destroy 25 vehicles with Jet Plane");
						break;
				case 171:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (3, 16, "Destroy 16 vehicles with Monster Truck");
						break;
				case 172:
						missionType [3].SetActive (true);
						// 33480 is not a multiple of 100, unlike every plain distance target in
						// the earlier cases. The value goes through as written, and nothing here
						// rounds it.
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 33480, "Cover 33480 meters distance");
						break;
				case 173:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 52, "Destroy 52 vehicles");
						break;
				case 174:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (340, "Earn 340 coins");
						break;
				case 175:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 18, "Destroy 18 vehicles with Zombie Killer Bike");
						break;
				case 176:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 33890, "Cover 33890 meters distance");
						break;
				case 177:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 16, "Destroy 16 vehicles with Tank");
						break;
				case 178:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (350, "Earn 350 coins");
						break;
				case 179:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 34, "Destroy 34 vehicles during boost");
						break;
				case 180:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 14890, "Cover 14890 meters distance at the Center of lane");
						break;
				case 181:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (33, "Pass 33 checkpoints");
						break;
				case 182:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (360, "Earn 360 coins");
						break;
				case 183:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 53, "Destroy 53 vehicles");
						break;
				case 184:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 8500, "Cover 8500 meters distance at the left of lane");
						break;
				case 185:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 35, "Destroy 35 vehicles during boost");
						break;
				case 186:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 34300, "Cover 34300 meters distance");
						break;
				case 187:
						missionType [1].SetActive (true);
						// The coin step widens from here: 360 at case 182, then 400 here, followed
						// by 450, 500, 550, 600 and 650 in the later coin cases.
						missionType [1].GetComponent<CoinsMission> ().SetMission (400, "Earn 400 coins");
						break;
				case 188:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (6, 27, "Destroy 27 vehicles with Jet Plane");
						break;
				case 189:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 15, "Destroy 15 vehicles with Tank");
						break;
				case 190:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (450, "Earn 450 coins");
						break;
				case 191:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (34, "Pass 34 checkpoints");
						break;
				case 192:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 34600, "Cover 34600 meters distance");
						break;
				case 193:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 54, "Destroy 54 vehicles");
						break;
				case 194:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (500, "Earn 500 coins");
						break;
				case 195:
						missionType [2].SetActive (true);
						// Zombie Killer Bike counts go 9, 11, 15, 16, 18 and 20 across cases 109,
						// 124, 140, 157, 175 and 195.
						missionType [2].GetComponent<DestroyMission> ().SetMission (5, 20, "Destroy 20 vehicles with Zombie Killer Bike");
						break;
				case 196:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 35700, "Cover 35700 meters distance");
						break;
				case 197:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (4, 20, "Destroy 20 vehicles with Tank");
						break;
				case 198:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (550, "Earn 550 coins");
						break;
				case 199:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 36, "Destroy 36 vehicles during boost");
						break;
				case 200:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (2, 14990, "Cover 14990 meters distance at the Center of lane");
						break;
				case 201:
						missionType [0].SetActive (true);
						missionType [0].GetComponent<CheckpointMission> ().SetMission (35, "Pass 35 checkpoints");
						break;
				case 202:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (600, "Earn 600 coins");
						break;
				case 203:
						missionType [2].SetActive (true);
						// Plain destroy counts rise at each later plain destroy case: 3 at case 3,
						// then 7, 10, 15, 16, 18 and so on up to 55 here. 55 is the largest
						// vehicle count in any case of the switch.
						missionType [2].GetComponent<DestroyMission> ().SetMission (1, 55, "Destroy 55 vehicles");
						break;
				case 204:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (3, 10890, "Cover 10890 meters distance at the left of lane");
						break;
				case 205:
						missionType [2].SetActive (true);
						missionType [2].GetComponent<DestroyMission> ().SetMission (2, 37, "Destroy 37 vehicles during boost");
						break;
				case 206:
						missionType [3].SetActive (true);
						missionType [3].GetComponent<DistanceMission> ().SetMission (1, 36780, "Cover 36780 meters distance");
						break;
				case 207:
						missionType [1].SetActive (true);
						missionType [1].GetComponent<CoinsMission> ().SetMission (650, "Earn 650 coins");
						break;
				case 208:
						missionType [2].SetActive (true);
						// Jet Plane targets are 10, 25, 27 and 30 at cases 153, 170, 188 and 208.
						// The largest jump, 10 to 25, comes between its first two uses.
						missionType [2].GetComponent<DestroyMission> ().SetMission (6, 30, "Destroy 30 vehicles with Jet Plane");
						break;
				case 209:
						// The last case uses slot 0, like case 1, so the first and last mission
						// numbers both set up the same CheckpointMission object, with targets 1
						// and 40.
						missionType [0].SetActive (true);
						// This is the highest mission number handled. Any saved value above 209
						// activates nothing.
						missionType [0].GetComponent<CheckpointMission> ().SetMission (40, "Pass 40 checkpoints");
						// This break ends the final case. A number matching no case leaves
						// SetMission without reading missionType at all, so a missing slot or
						// component raises no error for such values.
						break;

				}

		}
}

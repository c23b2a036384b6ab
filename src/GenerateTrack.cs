/*
 * Leaves any network session and sets the shared GlobalVariables for a single-player, outdoor,
 * forward, non-hardcore four-lap "Generate" race with empty obstacle lists and random power-ups.
 * It then loads the GenerateTrack level.
 */
using UnityEngine;

[System.Serializable]
public class GenerateTrack : MonoBehaviour {
	
	void Start () {
		Network.Disconnect();
		GlobalVariables GV = (GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")) as GlobalVariables;
		GV.SinglePlayer = true;
		GV.Outside = true;
		GV.Reversed = false;
		GV.HardCoreMode = false;
		GV.LapCount = 4;
		GV.RaceType = "Generate";
		GV.GreenOBSNumber = new Vector2[0];
		GV.RedOBSNumber = new Vector2[0];
		GV.BlueOBSNumber = new Vector2[0];
		GV.YellowOBSNumber = new Vector2[0];
		GV.RandomPUPs = true;
		Application.LoadLevel("GenerateTrack");
	}
}

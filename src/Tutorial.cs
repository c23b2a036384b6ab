/*
 * Sets up the shared game settings for a single-player tutorial race, then loads its scene. It
 * closes any network connection first and writes every setting onto the GlobalVariables component.
 * Only after that does it request the level.
 */
using UnityEngine;

[System.Serializable]
public class Tutorial : MonoBehaviour
{
	public void Start()
	{
		// Any open network connection is closed before single-player mode is set.
		Network.Disconnect();
		GlobalVariables GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		GV.SinglePlayer = true;
		GV.Outside = false;
		GV.Reversed = false;
		GV.HardCoreMode = false;
		GV.LapCount = 4;
		GV.RaceType = "Tutorial";
		// Each colour gets a new eight-entry array, which replaces whatever it held before.
		GV.GreenOBSNumber = new Vector2[8];
		GV.RedOBSNumber = new Vector2[8];
		GV.BlueOBSNumber = new Vector2[8];
		GV.YellowOBSNumber = new Vector2[8];
		GV.RandomPUPs = false;
		// Within each colour, x falls by one from its starting value (250 green, 50 red, 100 blue,
		// 150 yellow). Across the eight entries, y steps by 45 from 0 to 315.
		GV.GreenOBSNumber[0].x = 250;
		GV.GreenOBSNumber[0].y = 0;
		GV.GreenOBSNumber[1].x = 249;
		GV.GreenOBSNumber[1].y = 45;
		GV.GreenOBSNumber[2].x = 248;
		GV.GreenOBSNumber[2].y = 90;
		GV.GreenOBSNumber[3].x = 247;
		GV.GreenOBSNumber[3].y = 135;
		GV.GreenOBSNumber[4].x = 246;
		GV.GreenOBSNumber[4].y = 180;
		GV.GreenOBSNumber[5].x = 245;
		GV.GreenOBSNumber[5].y = 225;
		GV.GreenOBSNumber[6].x = 244;
		GV.GreenOBSNumber[6].y = 270;
		GV.GreenOBSNumber[7].x = 243;
		GV.GreenOBSNumber[7].y = 315;
		GV.RedOBSNumber[0].x = 50;
		GV.RedOBSNumber[0].y = 0;
		GV.RedOBSNumber[1].x = 49;
		GV.RedOBSNumber[1].y = 45;
		GV.RedOBSNumber[2].x = 48;
		GV.RedOBSNumber[2].y = 90;
		GV.RedOBSNumber[3].x = 47;
		GV.RedOBSNumber[3].y = 135;
		GV.RedOBSNumber[4].x = 46;
		GV.RedOBSNumber[4].y = 180;
		GV.RedOBSNumber[5].x = 45;
		GV.RedOBSNumber[5].y = 225;
		GV.RedOBSNumber[6].x = 44;
		GV.RedOBSNumber[6].y = 270;
		GV.RedOBSNumber[7].x = 43;
		GV.RedOBSNumber[7].y = 315;
		GV.BlueOBSNumber[0].x = 100;
		GV.BlueOBSNumber[0].y = 0;
		GV.BlueOBSNumber[1].x = 99;
		GV.BlueOBSNumber[1].y = 45;
		GV.BlueOBSNumber[2].x = 98;
		GV.BlueOBSNumber[2].y = 90;
		GV.BlueOBSNumber[3].x = 97;
		GV.BlueOBSNumber[3].y = 135;
		GV.BlueOBSNumber[4].x = 96;
		GV.BlueOBSNumber[4].y = 180;
		GV.BlueOBSNumber[5].x = 95;
		GV.BlueOBSNumber[5].y = 225;
		GV.BlueOBSNumber[6].x = 94;
		GV.BlueOBSNumber[6].y = 270;
		GV.BlueOBSNumber[7].x = 93;
		GV.BlueOBSNumber[7].y = 315;
		GV.YellowOBSNumber[0].x = 150;
		GV.YellowOBSNumber[0].y = 0;
		GV.YellowOBSNumber[1].x = 149;
		GV.YellowOBSNumber[1].y = 45;
		GV.YellowOBSNumber[2].x = 148;
		GV.YellowOBSNumber[2].y = 90;
		GV.YellowOBSNumber[3].x = 147;
		GV.YellowOBSNumber[3].y = 135;
		GV.YellowOBSNumber[4].x = 146;
		GV.YellowOBSNumber[4].y = 180;
		GV.YellowOBSNumber[5].x = 145;
		GV.YellowOBSNumber[5].y = 225;
		GV.YellowOBSNumber[6].x = 144;
		GV.YellowOBSNumber[6].y = 270;
		GV.YellowOBSNumber[7].x = 143;
		GV.YellowOBSNumber[7].y = 315;
		// The load comes after every assignment, so the settings are complete before the new scene
		// starts.
		Application.LoadLevel("TutorialCityNet");
	}
}

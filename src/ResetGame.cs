/*
 * Shows a confirmation dialog and hides the settings menu from Start onward. Yes writes default
 * values to every saved preference and quits. No re-enables the settings menu, plays a one-shot
 * button sound and removes this component, which stops the dialog from drawing.
 */
using UnityEngine;
using System;

[Serializable]
public class ResetGame : MonoBehaviour {

/// <summary>
/// The skin, background and button sound are loaded in Start, so OnGUI depends on Start having run
/// first.
/// </summary>
private GUISkin			MySkin;
private Texture			Background;
private AudioClip		ButtonS1;

/// <summary>
/// The ShowSettings component on SettingsMenu; its enable flag is off while this dialog is up and
/// is turned back on by No.
/// </summary>
private ShowSettings	SS;

public virtual void Start() {
	// Resources.Load looks up assets by path inside a Resources folder and returns null when no
	// asset matches.
	Background		= (Texture)Resources.Load ("window_texture");
	MySkin			= (GUISkin)Resources.Load("MySkin");

	ButtonS1		= (AudioClip)Resources.Load("button-3", typeof(AudioClip));				// Default Button Press
	SS				= (ShowSettings)GameObject.Find("SettingsMenu").GetComponent("ShowSettings");
	// With enable false, ShowSettings shrinks its panel to zero height, leaving the dialog alone
	// on screen.
	SS.enable		= false;
}

/// <summary>
/// OnGUI runs on every GUI event, so the dialog keeps being drawn and polled until Destroy(this)
/// removes the component.
/// </summary>
public virtual void OnGUI() {
	GUI.skin = MySkin;
	// The 500 by 200 background is centered on the screen: its left edge is half the width minus
	// 250 and its top is half the height minus 100. On a 1280x720 screen that gives x 390 and y
	// 260.
	GUI.DrawTexture(new Rect(Screen.width*0.5f-250, Screen.height*0.5f-100, 500, 200), Background, ScaleMode.StretchToFill , true);
	GUI.DrawTexture(new Rect(Screen.width*0.5f-250, Screen.height*0.5f-100, 500, 200), Background, ScaleMode.StretchToFill , true);

	GUI.Label(new Rect(Screen.width*0.5f-200, Screen.height*0.5f-90, 400, 120), "All game progress will be lost and game must be restarted");

	// The buttons sit side by side below the center. Yes starts 210 px left of center and No
	// starts 10 px right of it, both 200 px wide, which leaves a 20 px gap between them.
	if (GUI.Button(new Rect(Screen.width*0.5f-210,Screen.height*0.5f+10, 200, 60), "Yes")){
		// The preferences are written before Quit. Unity saves PlayerPrefs when the application
		// quits, and Application.Quit has no effect in the editor.
		ResetPrefs();
		Application.Quit();
		}


	if (GUI.Button(new Rect(Screen.width*0.5f+10, Screen.height*0.5f+10, 200, 60), "No")){
		SS.enable = true;

		// The sound plays on a temporary object parented to the main camera, so it moves with the
		// listener. The object is destroyed once the clip's length has passed.
		GameObject AudioController = new GameObject("ButtonSound");
		AudioController.transform.position = Camera.main.transform.position;
		AudioController.transform.parent = Camera.main.transform;

		AudioSource ButtonControl = (AudioSource)AudioController.AddComponent(typeof(AudioSource));
		ButtonControl.clip = ButtonS1;
		ButtonControl.spread = 360;
		ButtonControl.dopplerLevel = 0;
		ButtonControl.minDistance = 3;
		ButtonControl.maxDistance = 100;
		ButtonControl.volume = 1;
		ButtonControl.loop = false;
		ButtonControl.Play();
		Destroy(AudioController, ButtonControl.clip.length);

		// Removing only this component ends the OnGUI drawing while the GameObject stays in place.
		Destroy(this);
		}

}

/// <summary>
/// Restores each key to its starting value. The race stat keys mirror the RaceStats constructor
/// defaults for all 18 tracks.
/// </summary>
public virtual void ResetPrefs(){												// Clearing all player made progress

PlayerPrefs.SetString("PlayerName", 	"Player Name");				// Clearing Player name

PlayerPrefs.SetString("remoteIP",		"10.0.0.1");				// Clearing Server IP
PlayerPrefs.SetInt("remotePort",		25001);						// Clearing Server Port

PlayerPrefs.SetInt("Visibility",		100);						// Clearing Options
PlayerPrefs.SetInt("Vibrations",		0);
PlayerPrefs.SetInt("Particles",			1);
PlayerPrefs.SetInt("Environment",		1);
PlayerPrefs.SetInt("Gyro",				0);
PlayerPrefs.SetInt("Volume",			100);

// SelectedTrack and TrackUnlocked restart at 1, matching the 1-based track numbers that
// RaceStats.PlaceOf uses.
PlayerPrefs.SetInt("SelectedTrack",		1);							// Clearing Settings
PlayerPrefs.SetInt("Credits",			0);
PlayerPrefs.SetInt("JetType",			0);
PlayerPrefs.SetInt("CoolingType",		0);
PlayerPrefs.SetInt("NebType",			0);
PlayerPrefs.SetInt("PowerCellType",		0);
PlayerPrefs.SetInt("TailType",			0);
PlayerPrefs.SetInt("UpWingsType",		0);
PlayerPrefs.SetInt("WingsType",			0);
PlayerPrefs.SetInt("StabilizerType",	0);
PlayerPrefs.SetInt("GlassType",			0);
PlayerPrefs.SetInt("TrackUnlocked",		1);

PlayerPrefs.SetInt("PlayedTimes",		1);

PlayerPrefs.SetInt("mpWelcome",			1);

PlayerPrefs.SetInt("ColorRed",			1);							// Clearing Bike Color
PlayerPrefs.SetInt("ColorGreen",		1);
PlayerPrefs.SetInt("ColorBlue",			1);


PlayerPrefs.SetString("CQ_Best", "0:00.00");						// Clearing Race Stats
PlayerPrefs.SetString("CQ_Place", "N/A");
PlayerPrefs.SetString("CQ_Clean", "Not Performed");
PlayerPrefs.SetString("CQ_Top", "?");
PlayerPrefs.SetString("CS_Best", "0:00.00");
PlayerPrefs.SetString("CS_Place", "N/A");
PlayerPrefs.SetString("CS_Clean", "Not Performed");
PlayerPrefs.SetString("CS_Top", "?");
PlayerPrefs.SetString("CF_Best", "0:00.00");
PlayerPrefs.SetString("CF_Place", "N/A");
PlayerPrefs.SetString("CF_Clean", "Not Performed");
PlayerPrefs.SetString("CF_Top", "?");
PlayerPrefs.SetString("SQ_Best", "0:00.00");
PlayerPrefs.SetString("SQ_Place", "N/A");
PlayerPrefs.SetString("SQ_Clean", "Not Performed");
PlayerPrefs.SetString("SQ_Top", "?");
PlayerPrefs.SetString("SS_Best", "0:00.00");
PlayerPrefs.SetString("SS_Place", "N/A");
PlayerPrefs.SetString("SS_Clean", "Not Performed");
PlayerPrefs.SetString("SS_Top", "?");
PlayerPrefs.SetString("SF_Best", "0:00.00");
PlayerPrefs.SetString("SF_Place", "N/A");
PlayerPrefs.SetString("SF_Clean", "Not Performed");
PlayerPrefs.SetString("SF_Top", "?");
PlayerPrefs.SetString("WQ_Best", "0:00.00");
PlayerPrefs.SetString("WQ_Place", "N/A");
PlayerPrefs.SetString("WQ_Clean", "Not Performed");
PlayerPrefs.SetString("WQ_Top", "?");
PlayerPrefs.SetString("WS_Best", "0:00.00");
PlayerPrefs.SetString("WS_Place", "N/A");
PlayerPrefs.SetString("WS_Clean", "Not Performed");
PlayerPrefs.SetString("WS_Top", "?");
PlayerPrefs.SetString("WF_Best", "0:00.00");
PlayerPrefs.SetString("WF_Place", "N/A");
PlayerPrefs.SetString("WF_Clean", "Not Performed");
PlayerPrefs.SetString("WF_Top", "?");
PlayerPrefs.SetString("IQ_Best", "0:00.00");
PlayerPrefs.SetString("IQ_Place", "N/A");
PlayerPrefs.SetString("IQ_Clean", "Not Performed");
PlayerPrefs.SetString("IQ_Top", "?");
PlayerPrefs.SetString("IS_Best", "0:00.00");
PlayerPrefs.SetString("IS_Place", "N/A");
PlayerPrefs.SetString("IS_Clean", "Not Performed");
PlayerPrefs.SetString("IS_Top", "?");
PlayerPrefs.SetString("IF_Best", "0:00.00");
PlayerPrefs.SetString("IF_Place", "N/A");
PlayerPrefs.SetString("IF_Clean", "Not Performed");
PlayerPrefs.SetString("IF_Top", "?");
PlayerPrefs.SetString("JQ_Best", "0:00.00");
PlayerPrefs.SetString("JQ_Place", "N/A");
PlayerPrefs.SetString("JQ_Clean", "Not Performed");
PlayerPrefs.SetString("JQ_Top", "?");
PlayerPrefs.SetString("JS_Best", "0:00.00");
PlayerPrefs.SetString("JS_Place", "N/A");
PlayerPrefs.SetString("JS_Clean", "Not Performed");
PlayerPrefs.SetString("JS_Top", "?");
PlayerPrefs.SetString("JF_Best", "0:00.00");
PlayerPrefs.SetString("JF_Place", "N/A");
PlayerPrefs.SetString("JF_Clean", "Not Performed");
PlayerPrefs.SetString("JF_Top", "?");
PlayerPrefs.SetString("CoQ_Best", "0:00.00");
PlayerPrefs.SetString("CoQ_Place", "N/A");
PlayerPrefs.SetString("CoQ_Clean", "Not Performed");
PlayerPrefs.SetString("CoQ_Top", "?");
PlayerPrefs.SetString("CoS_Best", "0:00.00");
PlayerPrefs.SetString("CoS_Place", "N/A");
PlayerPrefs.SetString("CoS_Clean", "Not Performed");
PlayerPrefs.SetString("CoS_Top", "?");
PlayerPrefs.SetString("CoF_Best", "0:00.00");
PlayerPrefs.SetString("CoF_Place", "N/A");
PlayerPrefs.SetString("CoF_Clean", "Not Performed");
PlayerPrefs.SetString("CoF_Top", "?");


}

public virtual void Main () {

}
}

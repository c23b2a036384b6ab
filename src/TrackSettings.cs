/*
 * Shows a track-settings panel with three toggles, Reversed, Outside and Hard Core. Each toggle is
 * written straight into the shared GlobalVariables on every GUI pass. Continue opens the
 * multiplayer menu under the main camera and destroys the object named TrackSettings.
 */
using UnityEngine;

[System.Serializable]
public class TrackSettings : MonoBehaviour {

	public GUISkin MySkin;
	private GlobalVariables GlobalVariables;
	private bool Rev;
	private bool Out;
	private bool HC;

	public virtual void Start () {
	
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Seeding the local flags from the globals makes the toggles open with the stored
		// settings.
		Rev = GlobalVariables.Reversed;
		Out = GlobalVariables.Outside;
		HC = GlobalVariables.HardCoreMode;
	
	}

	public virtual void OnGUI () {

		GUI.skin = MySkin;
		GUI.Box(new Rect(Screen.width * 0.5f - 195,Screen.height * 0.5f + 200,385,-380),string.Empty);
		GUI.Label(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.5f - 160,250,50),"Track Settings");
		GUI.Label(new Rect(Screen.width * 0.5f - 145, Screen.height * 0.5f - 85,200,45),"Reversed");
		GUI.Label(new Rect(Screen.width * 0.5f - 145, Screen.height * 0.5f - 45,200,45),"Outside");
		GUI.Label(new Rect(Screen.width * 0.5f - 145, Screen.height * 0.5f - 5,200,45),"Hard Core");

		// GUI.Toggle returns the clicked state, so the flag and its global change in the same
		// pass.
		Rev = GUI.Toggle(new Rect(Screen.width * 0.5f + 100, Screen.height * 0.5f - 85,40,30),Rev,string.Empty);
		GlobalVariables.Reversed = Rev;
		Out = GUI.Toggle(new Rect(Screen.width * 0.5f + 100, Screen.height * 0.5f - 45,40,30),Out,string.Empty);
		GlobalVariables.Outside = Out;
		HC = GUI.Toggle(new Rect(Screen.width * 0.5f + 100, Screen.height * 0.5f - 5,40,30),HC,string.Empty);
		GlobalVariables.HardCoreMode = HC;

		if(GUI.Button(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.5f + 70,300,75),"Continue")){

			var mpMenu = Instantiate(Resources.Load("MultiplayerMenu")) as GameObject; 
			mpMenu.transform.position = Camera.main.transform.position;
			mpMenu.transform.rotation = Camera.main.transform.rotation;
			mpMenu.transform.parent = Camera.main.transform;
			mpMenu.transform.localScale = new Vector3(1,1,1);
			mpMenu.name = "MultiplayerMenu";
			// The object is found by name, so this removes whatever object is called
			// TrackSettings.
			Destroy(GameObject.Find("TrackSettings"));	
		}


	}
}

/*
 * Pauses the single-player game or leaves a network session when the attached joystick is tapped
 * or the Back button is held. In multiplayer a press disconnects and loads the main menu. In
 * single player it toggles PauseMenu, slowing time to 0.001 or restoring 0.75. While paused, OnGUI
 * draws a blackout with Resume and Exit buttons.
 */
using UnityEngine;

[System.Serializable]
public class Disconnect : MonoBehaviour {
	private Joystick thisButton;
	private GlobalVariables GV;
	private bool PauseMenu;
	
	/// <summary>
	/// Set on the first frame the input is down and cleared on release, so a held input acts only
	/// once.
	/// </summary>
	private bool pressed = false;
	
	private GUISkin MySkin;
	private Texture Background, BlackT;
	
	void Start () {
		thisButton = GetComponent("Joystick") as Joystick;
		GV = GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables") as GlobalVariables;
		Background = Resources.Load("window_texture") as Texture;
		MySkin = Resources.Load("MySkin") as GUISkin;
		BlackT = Resources.Load("Black") as Texture;
	}
	
	void Update () {
		if (thisButton.tapCount > 0 || Input.GetButton("Back")){
			if (!pressed){
				pressed = true;
				if(!GV.SinglePlayer){
					Network.Disconnect();
					Application.LoadLevel("MainMenuLevel");
				}else{
					if (!PauseMenu){
						Time.timeScale = 0.001f;
						PauseMenu = true;
					}else{
						Time.timeScale = 0.75f;
						PauseMenu = false;
					}
				}
			}
		}else{
			pressed = false;
		}
	}
	void OnGUI(){
		if (PauseMenu == true){
			GUI.Box (new Rect(0,0,Screen.width, Screen.height), BlackT);
			GUI.skin = MySkin;
			GUI.DrawTexture(new Rect(Screen.width*0.5f-110, Screen.height*0.5f-100, 220, 200),Background);
			if (GUI.Button (new Rect(Screen.width*0.5f-85, Screen.height*0.5f-65, 170, 60),"Resume")){
				Time.timeScale = 0.75f;
				PauseMenu = false;
			}
			if (GUI.Button (new Rect(Screen.width*0.5f-85, Screen.height*0.5f+5, 170, 60),"Exit")){
				Time.timeScale = 0.75f;
				Network.Disconnect();
				// The shared variables object is destroyed only when leaving the generated-track
				// level.
				if (Application.loadedLevelName == "GenerateTrack")	Destroy(GameObject.Find("GlobalGameVariables"));
				Application.LoadLevel("MainMenuLevel");
			}
		}
	}
}

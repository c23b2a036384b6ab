/*
 * Runs the opening camera while the race track is being prepared. It hides both on-screen
 * joysticks, and once the track curves are ready it enables the multiplayer setup and removes
 * itself. Until then it draws a bottom bar with power-up counts and the preparation progress, all
 * read from the track's curve component.
 */
using UnityEngine;

[System.Serializable]
public class MenuCamera : MonoBehaviour
{
	private CurveHolder TrackC;
	private GUITexture LJGUI;
	private GUITexture RJGUI;
	private Texture BlackT;
	private Texture Blue;
	private Texture Red;
	private Texture Green;
	private Texture Yellow;
	private GUISkin MySkin;
	private CurveHolder CurveHolder;

	public void Start()
	{
		// Objects named LeftJoystick and RightJoystick must exist when Start runs. Both stay
		// disabled until the handover in Update.
		LJGUI = (GUITexture)GameObject.Find("LeftJoystick").GetComponent(typeof(GUITexture));
		RJGUI = (GUITexture)GameObject.Find("RightJoystick").GetComponent(typeof(GUITexture));
		LJGUI.enabled = false;
		RJGUI.enabled = false;
		BlackT = (Texture)Resources.Load("TextBackground");
		Green = (Texture)Resources.Load("PUp_Green");
		Red = (Texture)Resources.Load("PUp_Red");
		Yellow = (Texture)Resources.Load("PUp_Yellow");
		Blue = (Texture)Resources.Load("PUp_Blue");
		MySkin = (GUISkin)Resources.Load("MySkin");
		this.CurveHolder = (CurveHolder)GameObject.Find("TrackCurve").GetComponent("CurveHolder");
	}

	public void Update()
	{
		TrackC = (CurveHolder)GameObject.Find("TrackCurve").GetComponent("CurveHolder");
		// The extra second since level load holds back the handover even if the curves are ready
		// at once. After that, the camera animation ending or any key press triggers it.
		if(TrackC.CurvesReady && Time.timeSinceLevelLoad > 1)
		{
			if(!animation.isPlaying || Input.anyKey)
			{
				LJGUI.enabled = true;
				RJGUI.enabled = true;
				MPInit MPInit = (MPInit)GameObject.Find("MultiplayerInit").GetComponent("MPInit");
				MPInit.enabled = true;
				// Destroying the whole object stops this script, so the handover happens only
				// once.
				Destroy(gameObject);
			}
		}
	}

	public void OnGUI()
	{
		GUI.skin = MySkin;
		GUI.DrawTexture(new Rect(0f, Screen.height - Screen.height * 0.155f, Screen.width, Screen.height * 0.1f), BlackT, ScaleMode.StretchToFill, true, 0);
		// Each count is drawn only when it is above zero. The icons sit 64 pixels apart, from 82
		// to 274 right of screen centre, and the number is drawn at each icon's top-left.
		if(this.CurveHolder.GreenP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.5f + 82, Screen.height * 0.9f - 20, 40, 40), Green, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(Screen.width * 0.5f + 82, Screen.height * 0.9f - 20, 20, 20),""+this.CurveHolder.GreenP+"");
		}
		if(this.CurveHolder.RedP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.5f + 146, Screen.height * 0.9f - 20, 40, 40), Red, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(Screen.width * 0.5f + 146, Screen.height * 0.9f - 20, 20, 20),""+this.CurveHolder.RedP+"");
		}
		if(this.CurveHolder.BlueP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.5f + 210, Screen.height * 0.9f - 20, 40, 40), Blue, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(Screen.width * 0.5f + 210, Screen.height * 0.9f - 20, 20, 20),""+this.CurveHolder.BlueP+"");
		}
		if(this.CurveHolder.YellowP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.5f + 274, Screen.height * 0.9f - 20, 40, 40), Yellow, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(Screen.width * 0.5f + 274, Screen.height * 0.9f - 20, 20, 20),""+this.CurveHolder.YellowP+"");
		}
		// Progress is shown until it equals exactly 100; after that the start prompt replaces it.
		if(this.CurveHolder.Progress != 100)
		{
			GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.9f - 25, 400, 45),"Race ready: " + this.CurveHolder.Progress + "");
		}
		else
		{
			GUI.Label(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.9f - 25, 400, 45),"touch screen to start");
		}
	}
}

/*
 * Draws a help panel over the tuning screen on every OnGUI call. The panel explains credits and
 * the five upgrade stats until ok is pressed. Pressing ok destroys the component, which stops the
 * drawing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class InfoTuning : MonoBehaviour
{
	public GUISkin MySkin;

	public virtual void Start()
	{
		// The skin is loaded once here and applied at the top of every OnGUI call.
		MySkin = (GUISkin)Resources.Load("MySkin");
	}

	public virtual void OnGUI()
	{
		GUI.skin = MySkin;
		// With a y of half the screen height plus 190 and a height of -380, the box spans the 380
		// pixels centred vertically; a width of 700 from half width minus 350 centres it
		// horizontally.
		GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
		GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 175, 600, 100), "In each race you can win credits and spend them for upgrading your G-Bikes.");
		// The stat lines start 80 pixels below the intro and are spaced 30 pixels apart, all at
		// half width minus 300.
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 95, 600, 100), "Top Speed - become faster");
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 65, 600, 100), "Acceleration - better starts");
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 35, 600, 100), "Handling - more  manoeuvrability");
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 5, 600, 100), "Penetreability - Obstacle breaker");
		GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 25, 600, 100), "Energy - Stronger powerUps");
		// GUI.Button returns true on the OnGUI call that handles the click.
		if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 95, 320, 55), "ok"))
		{
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual void Main()
	{
	}
}

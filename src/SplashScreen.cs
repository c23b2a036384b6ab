/*
 * Shows a splash texture under a full-screen black overlay whose fade follows A, which rises to 2,
 * falls back below 0, then loads the main menu level.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class SplashScreen : MonoBehaviour
{
	private Texture SplashT;

	private float A;

	private bool Back;

	private Texture BlackT;

	public virtual void Start()
	{
		Screen.sleepTimeout = 0;
		SplashT = (Texture)Resources.Load("Unchained");
		BlackT = (Texture)Resources.Load("Black");
	}

	public virtual void FixedUpdate()
	{
		if (!(A >= 2) && !Back)
		{
			A += 1 * Time.deltaTime;
		}
		if (!(A <= 2))
		{
			Back = true;
		}
		if (Back)
		{
			A -= 1 * Time.deltaTime;
		}
		if (!(A >= 0))
		{
			Application.LoadLevel("MainMenuLevel");
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width * 0.5f - 256, Screen.height * 0.5f - 286, 512, 512), SplashT, ScaleMode.StretchToFill, false);
		// Overlay alpha is 1 - A clamped to 0.15..1: at A = 0.5 it is half opaque, and from A =
		// 0.85 upward it stays at 0.15.
		GUI.color = new Color(1, 1, 1, Mathf.Clamp(1 - A, 0.15f, 1));
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackT, ScaleMode.StretchToFill, false);
	}

	public virtual void Main()
	{
	}
}

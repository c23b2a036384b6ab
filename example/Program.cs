// The start: the host's part of a run of G-Bikes on the engine stand-in. Unity starts the game at its first
// scene, whose SplashScreen loads "MainMenuLevel"; scenes and prefabs are Unity assets, so the host builds
// the few objects a run needs.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		PlayerPrefs.UseFile(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".gbikes-prefs.txt"));
		Scene.Prefab("GlobalGameVariables").AddComponent(typeof(GlobalVariables));
		Scene.RegisterLevel("MainMenuLevel", () =>
		{
			new GameObject("RaceStats").AddComponent(typeof(RaceStats));
			new GameObject("InitMainMenu").AddComponent(typeof(InitMainMenu));
		});

		new GameObject("SplashScreen").AddComponent(typeof(SplashScreen));
		while (Application.loadedLevelName != "MainMenuLevel" && !Scene.QuitRequested) Scene.Run(1);
		Console.WriteLine("Splash done: " + Application.loadedLevelName + " loaded at " + Time.time.ToString("0.00") + " s");
		Scene.Run(10);
		Console.WriteLine("-- back in the main menu, as after a race --");
		Application.LoadLevel("MainMenuLevel");
		Scene.Run(10);

		GlobalVariables gv = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		RaceStats rs = (RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats");
		Console.WriteLine("Level: " + Application.loadedLevelName + " after " + Time.time.ToString("0.00") + " s");
		Console.WriteLine("Credits: " + gv.Credits + ", SelectedTrack: " + gv.SelectedTrack + ", TrackUnlocked: " + gv.TrackUnlocked);
		Console.WriteLine("Parts: Jet " + gv.JetType + ", Cooling " + gv.CoolingType + ", Neb " + gv.NebType + ", PowerCell " + gv.PowerCellType
			+ ", Tail " + gv.TailType + ", Wings " + gv.WingsType + ", UpWings " + gv.UpWingsType + ", Glass " + gv.GlassType);
		Console.WriteLine("City quick race: best " + rs.CQ_Best + ", place " + rs.CQ_Place);
		Console.WriteLine("PlayedTimes: " + gv.PlayedTimes);
	}
}

/*
 * Plain data holder with no logic but Awake: menu choices, race options, bike parts and their
 * upgrade levels, credits and network settings, all as public fields that other scripts read and
 * write in place. Scripts reach it with GameObject.Find("GlobalGameVariables") and GetComponent,
 * as MPInit and Program do, so the object's name must stay as it is.
 */
using System;
using UnityEngine;

// The game's settings and progress, on the "GlobalGameVariables" object that InitMainMenu brings from its prefab
// and that lives across levels. Starting values: those that ResetGame.ResetPrefs writes,
// but remoteIP starts at this machine, 127.0.0.1, not ResetPrefs' 10.0.0.1.
[Serializable]
public class GlobalVariables : MonoBehaviour
{
	/// <summary>
	/// MPInit spawns the player's bike with a plain Instantiate when this is true and with
	/// Network.Instantiate otherwise.
	/// </summary>
	public bool SinglePlayer;
	public bool Outside;
	public bool Reversed;
	public bool HardCoreMode;
	public bool RandomPUPs;
	public bool PassShieldMode;
	public bool SpeedShieldMode;
	public bool Environment = true;
	public bool Particles = true;
	public bool Gyro;
	public bool Server;
	public bool mpWelcome = true;

	public int SelectedTrack = 1;
	public int TrackUnlocked = 1;
	public int LapCount = 4;
	public int Credits;
	public int Cost;
	public int Vibrations;
	public int Visibility = 100;
	public int Volume = 100;
	public int PlayedTimes = 1;
	public int remotePort = 25001;
	public int PlayerNumber = 2;
	public int CamType;
	public int ColorRed = 1;
	public int ColorGreen = 1;
	public int ColorBlue = 1;

	public int JetType;
	public int CoolingType;
	public int NebType;
	public int PowerCellType;
	public int TailType;
	public int UpWingsType;
	public int WingsType;
	public int StabilizerType;
	public int GlassType;
	public int JetTypeUpgrade;
	public int CoolingTypeUpgrade;
	public int NebTypeUpgrade;
	public int PowerCellTypeUpgrade;
	public int TailTypeUpgrade;
	public int UpWingsTypeUpgrade;
	public int WingsTypeUpgrade;
	public int StabilizerTypeUpgrade;
	public int GlassTypeUpgrade;

	public string RaceType;
	public string PlayerName = "Player Name";
	public string remoteIP = "127.0.0.1";
	public string Track;

	/// <summary>
	/// These arrays stay null until something assigns them.
	/// </summary>
	public Vector2[] RedOBSNumber;
	public Vector2[] GreenOBSNumber;
	public Vector2[] BlueOBSNumber;
	public Vector2[] YellowOBSNumber;

	void Awake()
	{
		// This keeps the whole object alive, not only this component, when Application.LoadLevel
		// replaces the scene, so values set in the menu reach the race.
		DontDestroyOnLoad(gameObject);
	}
}

/*
 * A saved game is written into PlayerPrefs, MainMenuLevel is loaded the way Program does it, and
 * the test checks that every value reaches GlobalVariables and RaceStats, the volume and bike
 * parts are applied, and a return to the menu resets the race flags, counts a play and writes
 * everything back. Field reads a public field by name with reflection, so each key in ints and
 * flags must also be a GlobalVariables field.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProgressTests : Host
{
	/// <summary>
	/// Key i is stored as 2 + i, so every value differs and a swapped field would show: Volume, at
	/// index 3, holds 5.
	/// </summary>
	static readonly string[] ints = { "remotePort", "Visibility", "Vibrations", "Volume", "SelectedTrack", "Credits", "JetType", "CoolingType", "NebType",
		"PowerCellType", "TailType", "UpWingsType", "WingsType", "StabilizerType", "GlassType", "TrackUnlocked", "PlayedTimes", "ColorRed", "ColorGreen", "ColorBlue" };
	static readonly string[] flags = { "Particles", "Environment", "Gyro", "mpWelcome" };
	/// <summary>
	/// Every public instance field RaceStats declares itself, each saved as a string equal to its
	/// own name.
	/// </summary>
	static readonly FieldInfo[] stats = typeof(RaceStats).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
	static object Field(object o, string name) { return o.GetType().GetField(name).GetValue(o); }

	[Fact]
	public void SavedGameIsLoadedAtStartAndSavedOnReturnToTheMenu()
	{
		for (int i = 0; i < ints.Length; i++) PlayerPrefs.SetInt(ints[i], 2 + i);
		foreach (string f in flags) PlayerPrefs.SetInt(f, f == "Gyro" ? 1 : 0);
		PlayerPrefs.SetString("PlayerName", "Ann");
		PlayerPrefs.SetString("remoteIP", "10.1.1.1");
		foreach (FieldInfo f in stats) PlayerPrefs.SetString(f.Name, f.Name);
		Scene.Prefab("GlobalGameVariables").AddComponent(typeof(GlobalVariables));
		Scene.RegisterLevel("MainMenuLevel", () => { Make("RaceStats", typeof(RaceStats)); Make("InitMainMenu", typeof(InitMainMenu)); });
		Application.LoadLevel("MainMenuLevel");
		GameObject body = Make("Body", typeof(MeshRenderer)), jet1 = Make("Jet1", typeof(MeshRenderer));
		// Both tagged BikeParts; after loading, Body is expected shown and Jet1 hidden.
		body.tag = jet1.tag = "BikeParts";
		body.renderer.enabled = false;
		Scene.Run(8);

		GlobalVariables gv = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		RaceStats rs = (RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats");
		for (int i = 0; i < ints.Length; i++) Assert.Equal(2 + i, Field(gv, ints[i]));
		foreach (string f in flags) Assert.Equal(f == "Gyro", Field(gv, f));
		Assert.Equal("Ann", gv.PlayerName);
		Assert.Equal("10.1.1.1", gv.remoteIP);
		foreach (FieldInfo f in stats) Assert.Equal(f.Name, f.GetValue(rs));
		// Volume 5 is applied as a listener volume of 0.05.
		Assert.Equal(gv.Volume * 0.01f, AudioListener.volume);
		Assert.True(body.renderer.enabled && !jet1.renderer.enabled);

		gv.SinglePlayer = gv.Server = gv.HardCoreMode = gv.PassShieldMode = gv.SpeedShieldMode = true;
		gv.Credits = 999;
		gv.Particles = true;
		rs.CoF_Top = "250";
		Application.LoadLevel("MainMenuLevel");
		Scene.Run(8);
		// The same RaceStats survives the reload and is the only one, though the level's builder
		// makes a new one each time.
		Assert.Same(rs, Object.FindObjectOfType(typeof(RaceStats)));
		Assert.Single(Object.FindObjectsOfType(typeof(RaceStats)));
		Assert.False(gv.SinglePlayer || gv.Server || gv.HardCoreMode || gv.PassShieldMode || gv.SpeedShieldMode);
		// PlayedTimes, at index 16, was saved as 18, and should be one more after the return to
		// the menu.
		Assert.Equal(2 + 16 + 1, gv.PlayedTimes);
		foreach (string f in ints) Assert.Equal(Field(gv, f), PlayerPrefs.GetInt(f));
		foreach (string f in flags) Assert.Equal((bool)Field(gv, f) ? 1 : 0, PlayerPrefs.GetInt(f));
		foreach (FieldInfo f in stats) Assert.Equal(f.GetValue(rs), PlayerPrefs.GetString(f.Name));
		Assert.Equal("10.1.1.1", PlayerPrefs.GetString("remoteIP"));
		Assert.Empty(Scene.Errors);
	}
}

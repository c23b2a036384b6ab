/*
 * Drives the settings board through the MenuHost helpers and checks four things: switch pairs that
 * flip a GlobalVariables flag and swap the Lit and Dim looks, levers that set a level and move the
 * matching slider, InitSettings placing the stored settings on the board, and the reset-game
 * confirmation. Each test builds its objects under the Board made in the constructor. It then
 * alternates Scene.Click or GUI.click with Scene.Run before asserting on gv, PlayerPrefs,
 * materials and transforms. Reflection reads and writes the GlobalVariables field named by each
 * theory row, so one test body covers several switches or levers.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : MenuHost
{
	GameObject board;
	public SettingsTests() { board = Make("Board"); }

	/// <summary>
	/// Makes a board button and gives it a fresh shared material named Lit or Dim, so the test can
	/// later tell which look the code under test assigned.
	/// </summary>
	GameObject Switch(string name, string script, string material)
	{
		GameObject b = Button(board, name, script);
		b.renderer.sharedMaterial = new Material { name = material };
		return b;
	}
	/// <summary>
	/// Reads renderer.material, which in Unity instances the material and appends " (Instance)" to
	/// its name; that is why the expected names carry that suffix.
	/// </summary>
	static string Look(GameObject g) { return g.renderer.material.name; }

	[Theory]
	[InlineData("Part", "Particles", "Particles")]
	[InlineData("Env", "Environment", "Environment")]
	[InlineData("Gyr", "Gyroscope", "Gyro")]
	public void SwitchTurnsItsFlagAndSwapsTheLooks(string prefix, string script, string flag)
	{
		GameObject on = Switch(prefix + "On", script, "Lit"), off = Switch(prefix + "Off", script, "Dim");
		System.Reflection.FieldInfo f = typeof(GlobalVariables).GetField(flag);
		// The flag starts true, so pressing Off must turn it false.
		f.SetValue(gv, true);
		Scene.Run(1);
		// Off is pressed twice so the assertions also cover a repeated press of the side that is
		// already selected: the flag stays false and the looks stay swapped.
		foreach (GameObject b in new[] { off, off })
		{
			Scene.Click(b);
			Scene.Run(1);
			Assert.False((bool)f.GetValue(gv));
			Assert.Equal("Dim (Instance)", Look(on));
			Assert.Equal("Lit (Instance)", Look(off));
		}
		Scene.Click(on);
		Scene.Run(1);
		Assert.True((bool)f.GetValue(gv));
		Assert.Equal("Lit (Instance)", Look(on));
		Assert.Equal("Dim (Instance)", Look(off));
		Assert.Null(on.GetComponent(script));
	}

	[Theory]
	[InlineData("Vol_25", "Volume", "VOL_Slider", "Volume")]
	[InlineData("Vib_75", "Vibration", "VIB_Slider", "Vibrations")]
	[InlineData("Vis_50", "Visibility", "VIS_Slider", "Visibility")]
	public void LeverSetsItsValueAndMovesTheSlider(string lever, string script, string slider, string field)
	{
		GameObject s = Child(board, slider);
		board.transform.position = new Vector3(3, 1, 2);
		// The lever's world position is the board's (3,1,2) plus its local (2,0.5,0); the slider
		// is expected to end at that point.
		GameObject b = Button(board, lever, script);
		b.transform.localPosition = new Vector3(2, 0.5f, 0);
		Scene.Run(1);
		Scene.Click(b);
		Scene.Run(1);
		// For "Vib_75", Substring(4) gives "75", which must be the value now in the field named by
		// the row.
		Assert.Equal(int.Parse(lever.Substring(4)), typeof(GlobalVariables).GetField(field).GetValue(gv));
		// Only the Volume lever is expected to change the listener volume, to 25/100 = 0.25; the
		// other rows expect it to stay 1.
		Assert.Equal(script == "Volume" ? 0.25f : 1, AudioListener.volume);
		Assert.Equal(b.transform.position, s.transform.position);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void InitSettingsPutsTheStoredSettingsOnTheBoard()
	{
		board.transform.position = new Vector3(3, 1, 2);
		foreach (string p in new[] { "Part", "Env", "Gyr" }) { Switch(p + "On", "", "Lit"); Switch(p + "Off", "", "Dim"); }
		string[] levers = { "Vol", "Vib", "Vis" };
		for (int i = 0; i < 3; i++)
		{
			Child(board, levers[i].ToUpper() + "_Slider");
			// Levers for 0, 25, 50, 75 and 100 sit at x = n/25 (integer division), y = i and z =
			// 1+i, so the stored Volume 25 maps to (1,0,1), Vibrations 100 to (4,1,2) and
			// Visibility 0 to (0,2,3).
			for (int n = 0; n <= 100; n += 25) Child(board, levers[i] + "_" + n).transform.localPosition = new Vector3(n / 25, i, 1 + i);
		}
		gv.Particles = gv.Gyro = false;
		gv.Volume = 25; gv.Vibrations = 100; gv.Visibility = 0;
		Make("InitSettings", typeof(InitSettings));
		Scene.Run(7);
		// After seven runs the Volume slider is not yet at its lever; the asserts below expect it
		// there after the eighth.
		Assert.NotEqual(new Vector3(1, 0, 1), GameObject.Find("VOL_Slider").transform.localPosition);
		Scene.Run(1);
		Assert.Equal("Lit (Instance)", Look(GameObject.Find("PartOff")));
		Assert.Equal("Dim (Instance)", Look(GameObject.Find("EnvOff")));
		Assert.Equal("Lit (Instance)", Look(GameObject.Find("GyrOff")));
		Assert.Equal(new Vector3(1, 0, 1), GameObject.Find("VOL_Slider").transform.localPosition);
		Assert.Equal(new Vector3(4, 1, 2), GameObject.Find("VIB_Slider").transform.localPosition);
		Assert.Equal(new Vector3(0, 2, 3), GameObject.Find("VIS_Slider").transform.localPosition);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void ResetGameAsksNoKeepsTheGameYesWritesDefaultsAndQuits()
	{
		ShowSettings settings = Get<ShowSettings>("SettingsMenu");
		settings.enable = true;
		PlayerPrefs.SetInt("Credits", 900);
		PlayerPrefs.SetString("CQ_Place", "1st");
		GameObject reset = Press(board, "Reset", "ResetGame");
		Scene.Run(1);
		Assert.False(settings.enable);
		Assert.Contains("Label: All game progress will be lost and game must be restarted", GUI.drawn);
		// Per the assertions that follow, this point answers no: the menu is enabled again,
		// ResetGame is gone from the button and Credits keeps 900.
		GUI.click = new Vector2(350, 200);
		Scene.Run(2);
		Assert.True(settings.enable);
		Assert.Null(reset.GetComponent("ResetGame"));
		Assert.Equal(900, PlayerPrefs.GetInt("Credits"));

		// The second press reopens the dialog, and a click at (130,200) answers yes: a quit is
		// requested and the defaults checked below are written.
		Scene.Click(reset);
		Scene.Run(2);
		GUI.click = new Vector2(130, 200);
		Scene.Run(1);
		Assert.True(Scene.QuitRequested);
		Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayedTimes"));
		Assert.Equal(100, PlayerPrefs.GetInt("Volume"));
		Assert.Equal("N/A", PlayerPrefs.GetString("CQ_Place"));
		Assert.Empty(Scene.Errors);
	}
}

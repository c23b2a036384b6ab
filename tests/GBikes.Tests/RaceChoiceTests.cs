/*
 * Drives the main menu's race board and the race start buttons in the Host scene. Board builds the
 * board's objects, then Scene.Run lets StatLoader fill the panel texts and InitSingleTrack place
 * the selected panel, map and medal, which Shown reads back as one string. The selection is shared
 * through GlobalVariables.SelectedTrack, and each NextRace or PrewRace component moves it by at
 * most one step and then removes itself. The start-button theory first sets every global to a
 * value the row does not expect, so each assertion after the run shows the script wrote it.
 */
using UnityEngine;
using Xunit;

/// The race board (StatLoader, InitSingleTrack, NextRace / PrewRace) and the start of a race.
public class RaceChoiceTests : Host
{
	/// <summary>
	/// Track order: index i is track i + 1, three races per world, so Panels[track - 1] and
	/// Races[track - 1] name the same race, which the medal theory relies on.
	/// </summary>
	static readonly string[] Panels = { "City_Q", "City_S", "City_F", "Space_Q", "Space_S", "Space_F", "Water_Q", "Water_S", "Water_F",
		"Ice_Q", "Ice_S", "Ice_F", "Jungle_Q", "Jungle_S", "Jungle_F", "Collos_Q", "Collos_S", "Collos_F" };
	/// <summary>
	/// RaceStats field prefixes in Panels' order; the medal theory appends "_Place" to reach each
	/// field by reflection.
	/// </summary>
	static readonly string[] Races = { "CQ", "CS", "CF", "SQ", "SS", "SF", "WQ", "WS", "WF", "IQ", "IS", "IF", "JQ", "JS", "JF", "CoQ", "CoS", "CoF" };
	/// <summary>
	/// Shown takes whichever panel's localPosition equals this as the one on display, so a board
	/// that moves nothing into this slot yields a missing panel name.
	/// </summary>
	static readonly Vector3 ShownAt = new Vector3(0.8530294f, 0.04510784f, 1.740983f);

	GlobalVariables gv;
	RaceStats rs;

	/// The main menu's race board: RaceStats, the 18 track panels tagged SPTracks with their stat texts, the map, the medal.
	void Board(int selected)
	{
		gv = Globals();
		// Set before any board component is added, so the first Scene.Run starts from this track.
		gv.SelectedTrack = selected;
		rs = (RaceStats)Make("RaceStats", typeof(RaceStats)).GetComponent("RaceStats");
		GameObject board = Make("SingleRaces");
		foreach (string p in Panels)
		{
			GameObject panel = Child(board, p);
			panel.tag = "SPTracks";
			// Each panel gets the four TextMesh lines that StatLoader fills and Text reads back by
			// these names.
			foreach (string t in new[] { "Best", "Place", "Clean", "Speed" }) Child(panel, t, typeof(TextMesh));
		}
		Child(board, "SP_TrackBack", typeof(MeshRenderer));
		Child(board, "TrackState", typeof(MeshRenderer));
		InitSingleTrack init = (InitSingleTrack)board.AddComponent(typeof(InitSingleTrack));
		// Map1 to Map6 are public fields set by reflection; each texture's name is what Shown
		// reports, one map per world of three tracks.
		for (int i = 1; i <= 6; i++) typeof(InitSingleTrack).GetField("Map" + i).SetValue(init, new Texture { name = "Map" + i });
		board.AddComponent(typeof(StatLoader));
	}

	static string Text(string panel, string line) { return ((TextMesh)GameObject.Find(panel).transform.Find(line).GetComponent(typeof(TextMesh))).text; }

	/// The track the board shows (its panel in place, its map behind) and its medal.
	static string Shown()
	{
		// Array.Find returns null when no panel sits at ShownAt, which leaves the string starting
		// with a blank instead of throwing.
		string panel = System.Array.Find(Panels, p => GameObject.Find(p).transform.localPosition == ShownAt);
		Renderer medal = GameObject.Find("TrackState").renderer;
		Color c = medal.material.color;
		// Any enabled medal colour other than the three named ones gives "?", so an unexpected
		// colour fails the string comparison.
		string kind = !medal.enabled ? "none" : c == Color.yellow ? "gold" : c == Color.white ? "silver" : c == new Color(0.239f, 0.149f, 0.058f, 1) ? "bronze" : "?";
		return panel + " " + GameObject.Find("SP_TrackBack").renderer.material.mainTexture.name + " " + kind;
	}

	[Fact]
	public void RaceBoardShowsStatsAndMovesTheSelection()
	{
		Board(17);
		rs.CoQ_Best = "1:02.34"; rs.CoQ_Place = "3/4"; rs.CoQ_Clean = "Yes"; rs.CoQ_Top = "187 Kmh";
		rs.CoS_Place = "2/4"; rs.CoF_Place = "1/4";
		// Track 17 (Collos_S) is selected while CoS_Place is "2/4", which is why the board shows
		// silver.
		Scene.Run(7);
		Assert.Equal("Best Lap: 1:02.34", Text("Collos_Q", "Best"));
		Assert.Equal("Best Place: 3/4", Text("Collos_Q", "Place"));
		Assert.Equal("Clean Race: Yes", Text("Collos_Q", "Clean"));
		Assert.Equal("Top Speed: 187 Kmh", Text("Collos_Q", "Speed"));
		// Fields the test leaves unset show as "N/A" for a place and "?" for a speed.
		Assert.Equal("Best Place: N/A", Text("City_Q", "Place"));
		Assert.Equal("Top Speed: ?", Text("Collos_F", "Speed"));
		Assert.Equal("Collos_S Map6 silver", Shown());

		GameObject next = Make("NextRaceButton");
		next.AddComponent("NextRace");
		// One NextRace moves 17 to 18, shows the gold medal from CoF_Place "1/4", moves the old
		// panel far off to x > 1000 and removes the component.
		Scene.Run(1);
		Assert.Equal(18, gv.SelectedTrack);
		Assert.Equal("Collos_F Map6 gold", Shown());
		Assert.True(GameObject.Find("Collos_S").transform.position.x > 1000);
		Assert.Null(next.GetComponent("NextRace"));

		next.AddComponent("NextRace");
		// At track 18 there is no next race: the selection stays and a notice is drawn instead.
		Scene.Run(1);
		Assert.Equal(18, gv.SelectedTrack);
		Assert.Contains("Label: Full version only", GUI.drawn);
		// The notice is still drawn 2.9 s after the second NextRace started and is gone by 3.1 s.
		Scene.Run(1.9f);
		Assert.Contains("Label: Full version only", GUI.drawn);
		Scene.Run(0.2f);
		Assert.DoesNotContain("Label: Full version only", GUI.drawn);
		Assert.Null(next.GetComponent("NextRace"));
		Assert.Equal("Collos_F Map6 gold", Shown());

		GameObject prew = Make("PrewRaceButton");
		prew.AddComponent("PrewRace");
		// Two components added together each act once, so 18 goes through 17 to 16, and track 16
		// shows bronze from CoQ_Place "3/4".
		prew.AddComponent("PrewRace");
		Scene.Run(1);
		Assert.Equal(16, gv.SelectedTrack);
		Assert.Equal("Collos_Q Map6 bronze", Shown());
		Assert.Null(prew.GetComponent("PrewRace"));
		gv.SelectedTrack = 1;
		prew.AddComponent("PrewRace");
		// At track 1 PrewRace leaves the selection unchanged.
		Scene.Run(1);
		Assert.Equal(1, gv.SelectedTrack);
		Assert.Empty(Scene.Errors);
	}

	/// Each track's panel, map and medal from its own race's best place (others hold a different place).
	[Theory]
	[InlineData(1, "1/4", "gold")] [InlineData(2, "2/4", "silver")] [InlineData(3, "3/4", "bronze")]
	[InlineData(4, "4/4", "none")] [InlineData(5, "N/A", "none")] [InlineData(6, "1/2", "gold")]
	[InlineData(7, "2/2", "silver")] [InlineData(8, "3/3", "bronze")] [InlineData(9, "1/4", "gold")]
	[InlineData(10, "2/4", "silver")] [InlineData(11, "3/4", "bronze")] [InlineData(12, "1/4", "gold")]
	[InlineData(13, "2/4", "silver")] [InlineData(14, "3/4", "bronze")] [InlineData(15, "1/4", "gold")]
	[InlineData(16, "2/4", "silver")] [InlineData(17, "3/4", "bronze")] [InlineData(18, "1/4", "gold")]
	public void BoardShowsTheTrackAndItsMedal(int track, string place, string medal)
	{
		Board(track);
		// Every other race is given a place that would yield a different medal (2/4 when gold is
		// expected, 1/4 otherwise), so a medal read from the wrong race fails; for example, track
		// 4 expects none while its neighbours hold 1/4.
		for (int i = 0; i < 18; i++)
			typeof(RaceStats).GetField(Races[i] + "_Place").SetValue(rs, i == track - 1 ? place : medal == "gold" ? "2/4" : "1/4");
		Scene.Run(1);
		// Example: track 8 gives Water_S, map (8 - 1) / 3 + 1 = 3, bronze from "3/3"; rows 6 to 8
		// show the medal follows the first number of the place whatever the field size.
		Assert.Equal(Panels[track - 1] + " Map" + ((track - 1) / 3 + 1) + " " + medal, Shown());
		Assert.Empty(Scene.Errors);
	}

	static string Pups(GlobalVariables g)
	{
		// Describes the power-up setup as one string: "random", or "fixed" plus letter, count and
		// first place for each non-empty colour, for example "fixed G8:250,0 ...".
		if (g.RandomPUPs) return "random";
		string s = "fixed";
		foreach (var (c, a) in new[] { ("G", g.GreenOBSNumber), ("R", g.RedOBSNumber), ("B", g.BlueOBSNumber), ("Y", g.YellowOBSNumber) })
			if (a.Length > 0) s += " " + c + a.Length + ":" + a[0].x + "," + a[0].y;
		return s;
	}

	/// A start button's script: nothing while its track is locked (track 0: no lock), then the race's settings and its level.
	/// pups null: the script leaves the power-up places as they were.
	[Theory]
	[InlineData("SP_CQ", 1, "MetroCityNet", false, false, 4, "fixed G1:220,-90")]
	[InlineData("SP_CS", 2, "MetroCityNet", false, true, 4, "fixed G1:220,-90")]
	[InlineData("SP_CF", 3, "MetroCityNet", true, false, 4, "fixed")]
	[InlineData("SP_SQ", 4, "SpaceCityNet", false, false, 3, "fixed Y1:105,-90")]
	[InlineData("SP_SS", 5, "SpaceCityNet", false, true, 3, "fixed")]
	[InlineData("SP_SF", 6, "SpaceCityNet", true, false, 3, "fixed")]
	[InlineData("SP_WQ", 7, "WaterCityNet", false, false, 2, "fixed")]
	[InlineData("SP_WS", 8, "WaterCityNet", false, true, 2, "fixed R4:100,90")]
	[InlineData("SP_WF", 9, "WaterCityNet", true, false, 2, "fixed")]
	[InlineData("SP_IQ", 10, "IceCityNet", false, false, 2, "random")]
	[InlineData("SP_IS", 11, "IceCityNet", false, true, 2, "random")]
	[InlineData("SP_IF", 12, "IceCityNet", true, false, 2, "random")]
	[InlineData("SP_JQ", 13, "JungleCityNet", false, false, 2, null)]
	[InlineData("SP_JS", 14, "JungleCityNet", false, true, 2, null)]
	[InlineData("SP_JF", 15, "JungleCityNet", true, false, 2, null)]
	[InlineData("SP_CoQ", 16, "ColloseumCityNet", false, false, 2, null)]
	[InlineData("SP_CoS", 17, "ColloseumCityNet", false, true, 2, null)]
	[InlineData("SP_CoF", 18, "ColloseumCityNet", true, false, 2, "random")]
	[InlineData("Tutorial", 0, "TutorialCityNet", false, false, 4, "fixed G8:250,0 R8:50,0 B8:100,0 Y8:150,0")]
	[InlineData("GenerateTrack", 0, "GenerateTrack", true, false, 4, "random")]
	public void StartButtonStartsItsRaceWhenUnlocked(string script, int track, string level, bool outside, bool reversed, int laps, string pups)
	{
		gv = Globals();
		// TrackUnlocked one below the track keeps it locked; for track 0 the locked phase is
		// skipped.
		gv.SelectedTrack = track; gv.TrackUnlocked = track - 1;
		// Every flag is the opposite of what the row expects, and no row expects 9 laps.
		gv.SinglePlayer = false; gv.HardCoreMode = true; gv.Outside = !outside; gv.Reversed = !reversed; gv.LapCount = 9;
		gv.RandomPUPs = pups != "random";
		// A single (1,1) place per colour, so a script that sets fixed places but leaves a colour
		// alone shows it as G1:1,1 and so on.
		gv.GreenOBSNumber = gv.RedOBSNumber = gv.BlueOBSNumber = gv.YellowOBSNumber = new[] { new Vector2(1, 1) };
		string built = null;
		// The builder records the name, so built being set proves the level really loaded.
		Scene.RegisterLevel(level, () => built = level);
		GameObject button = Make("StartRace");
		if (track > 0)
		{
			button.AddComponent(script);
			Scene.Run(1);
			Assert.Null(built);
			Assert.Equal("", Application.loadedLevelName);
			Assert.Equal(9, gv.LapCount);
			Assert.Equal("", gv.RaceType);
			// The locked run changed nothing; unlocking then lets a fresh component start the
			// race.
			gv.TrackUnlocked = track;
		}
		button.AddComponent(script);
		Scene.Run(1);
		Assert.Equal(level, built);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.True(gv.SinglePlayer);
		Assert.False(gv.HardCoreMode);
		Assert.Equal(outside, gv.Outside);
		Assert.Equal(reversed, gv.Reversed);
		Assert.Equal(laps, gv.LapCount);
		// GenerateTrack is the one script whose RaceType differs from its name.
		Assert.Equal(script == "GenerateTrack" ? "Generate" : script, gv.RaceType);
		// Rows with null pups check nothing about power-ups.
		if (pups != null) Assert.Equal(pups, Pups(gv));
		Assert.Empty(Scene.Errors);
	}
}

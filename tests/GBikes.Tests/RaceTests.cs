/*
 * Plays races end to end in the Host scene on the level that RaceScene registers. RaceScene.Load
 * sets the globals and loads the level, Until runs frames until a condition holds, Touch brings in
 * the bike and Go waits for GO. Curve samples CurveHolder's TransformX, TransformY and TransformZ
 * curves at a path time, and tests compare that point with the bike, power-ups, spawn and finish
 * line. Put and Hit add prefabs at runtime to cause collisions. Input, GUI.click and Scene.Run
 * drive the race, while GUI.drawn, Debug.Logged, iPhoneUtils and HeyzapLib record what the game
 * drew, logged, vibrated or checked in.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// The race, on the level and prefabs that RaceScene builds.
public class RaceTests : Host
{
	/// <summary>
	/// A place given in steps sits at Curve(n * Step); step 40 is path time 40 × 0.033201 ≈ 1.328.
	/// </summary>
	const float Step = 0.033201f;   // CurveHolder's step along the path, one a frame

	static Vector3 Curve(float t) { CurveHolder c = RaceScene.Track; return new Vector3(c.TransformX.Evaluate(t), c.TransformY.Evaluate(t), c.TransformZ.Evaluate(t)); }
	static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }
	/// <summary>
	/// Spawns a registered prefab with no rotation; the caller owns the copy and usually
	/// deactivates it after one frame.
	/// </summary>
	static GameObject Put(string prefab, Vector3 at) { return (GameObject)Object.Instantiate(Resources.Load(prefab), at, Quaternion.identity); }
	/// An obstacle or power-up put where the bike is (just ahead: it moves before the physics), and a frame run.
	static GameObject Hit(string prefab)
	{
		Transform bike = RaceScene.Bike.transform;
		GameObject go = Put(prefab, bike.position + bike.forward * 2);
		// The single frame lets the collision register; callers deactivate the obstacle afterwards
		// so it cannot strike again on the next frame.
		Scene.Frame();
		return go;
	}

	[Fact]
	public void FixedTrackGetsItsCurvesPowerUpsAndObstaclesThenATouchBringsInTheBike()
	{
		RaceScene.Load();
		// 50 frames are not enough for the curves, so the ready label is drawn while they are
		// still being built.
		Scene.Run(50);
		Assert.Contains("Label: Race ready: 27", GUI.drawn);
		RaceScene.Until(() => RaceScene.Track.CurvesReady);
		CurveHolder track = RaceScene.Track;
		// The circumference is 2π × 400 ≈ 2513.3.
		Assert.Equal(2 * Mathf.PI * RaceScene.Radius, track.TrackLenght, 15.0);   // but for the last part of a step
		// the curves follow the path a step behind (a key takes the point of the step before), round the loop
		Assert.True(Vector3.Distance(RaceScene.At(3 - Step), Curve(3)) < 0.5f);
		// At CurveTime, the end of the curves, the point equals the start, which closes the loop.
		Assert.Equal(Curve(track.CurveTime), Curve(0));
		// the race's places (steps 40, 60, 80, 100 at 180 degrees: the top of the tube, 5 above the track)
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { track.GreenP, track.RedP, track.BlueP, track.YellowP });
		// Green's place is step 40 and yellow's is step 100, as RaceScene.Load sets them, each 5
		// up.
		Assert.True(Vector3.Distance(Curve(40 * Step) + Vector3.up * 5, ((Component)Object.FindObjectOfType(typeof(PUp_Speed))).transform.position) < 0.01f);
		Assert.True(Vector3.Distance(Curve(100 * Step) + Vector3.up * 5, ((Component)Object.FindObjectOfType(typeof(PUp_SpeedShield))).transform.position) < 0.01f);
		// the barrier at 2 s, in the top of the tube: one obstacle, where it is and the free side to pass it
		Assert.Equal(1, track.cnumber);
		// Index 1, not 0, holds the one obstacle that cnumber counts; it is found about 0.1 path
		// time after the barrier's 2 s.
		Assert.Equal(2.1, track.CollisionMemory[1].x, 0.05);
		Assert.Equal(45, track.CollisionMemory[1].y);
		// The first drawn item is skipped; the next four are the green and red icons, each with
		// its count of 1.
		Assert.Equal(new[] { "Texture: PUp_Green", "Label: 1", "Texture: PUp_Red", "Label: 1" }, GUI.drawn.Skip(1).Take(4));
		Assert.Contains("Label: touch screen to start", GUI.drawn);
		// Without a touch, 10 more frames bring no bike and leave the joysticks off.
		Scene.Run(10);
		Assert.Null(GameObject.Find("Bike1"));
		Assert.False(RaceScene.Get<GUITexture>("LeftJoystick").enabled);

		RaceScene.Touch();
		Assert.Equal(Pos("PlayerSpawn"), Pos("Bike1(Clone)"));
		Assert.True(RaceScene.Get<GUITexture>("LeftJoystick").enabled && RaceScene.Get<GUITexture>("RightJoystick").enabled);
		Assert.Same(GameObject.Find("FrontDetector"), RaceScene.Stats.FD);   // OnNetworkLoadedLevel reached Statistics
		Scene.Frame();
		Assert.Null(GameObject.Find("MenuCamera"));
		// After this frame the RaceStarter found is the bike's own, with its CountDown.
		Assert.NotNull(RaceScene.Get<CountDown>("RaceStarter"));               // LoadDestroy dropped the level's stand-in
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void ALoopAwayFromTheWorldsOriginHasTheSameLength()
	{
		RaceScene.Load();
		GameObject away = new GameObject("Away");
		away.transform.position = new Vector3(0, 0, 1000);
		// The whole track is shifted 1000 along z through a parent, and its length must still be
		// 2π × 400.
		RaceScene.Track.transform.parent = away.transform;
		RaceScene.Until(() => RaceScene.Track.CurvesReady);
		Assert.Equal(2 * Mathf.PI * RaceScene.Radius, RaceScene.Track.TrackLenght, 15.0);
	}

	[Fact]
	public void GeneratedTrackIsLaidOutWithObstaclesAndTheStartAndFinishOnIt()
	{
		// Only registers the level; the GenerateTrack component on the button loads it itself.
		RaceScene.Register("GenerateTrack");
		Make("GenerateButton", typeof(GenerateTrack));
		RaceScene.Until(() => RaceScene.Track && RaceScene.Track.CurvesReady);
		CurveHolder track = RaceScene.Track;
		Assert.Equal("GenerateTrack", Application.loadedLevelName);
		// 303 keys give 302 steps between them.
		Assert.Equal(303, track.TransformX.length);
		Assert.Equal(3020, track.TrackLenght, 1.0);                             // 302 steps of 10
		Assert.True(track.cnumber > 5 && track.CollisionMemory[1].x > 0);
		// The spawn is at the first step and the finish line at step 16 of the generated curves.
		Assert.True(Vector3.Distance(Curve(Step), Pos("PlayerSpawn")) < 0.01f);
		Assert.True(Vector3.Distance(Curve(16 * Step), Pos("TrackEndLine")) < 0.01f);
		Assert.Contains("Label: touch screen to start", GUI.drawn);
		Assert.Equal(1, RaceScene.GV.ColorRed + RaceScene.GV.ColorGreen + RaceScene.GV.ColorBlue);   // one of red, green, blue
		RaceScene.Go();
		// 300 frames after GO the first lap has been counted.
		Scene.Run(300);
		Assert.Equal(1, RaceScene.Stats.ActualLap);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void CountdownShowsFiveToGoWithItsSoundsWhileTheBikeStaysStill()
	{
		RaceScene.Load();
		RaceScene.Touch();
		TextMesh starter = RaceScene.Get<TextMesh>("RaceStarter");
		var shown = new List<string>();
		Scene.Frame();
		// Read one frame after the bike arrives; during the countdown the position must not move
		// from this value.
		float start = RaceScene.FD.CurrentPosition;
		while (starter.text != "GO")
		{
			// Each countdown text is recorded once, when it first appears.
			if (shown.LastOrDefault() != starter.text) shown.Add(starter.text);
			Assert.Equal(start, RaceScene.FD.CurrentPosition);
			Scene.Frame();
		}
		Assert.Equal(new[] { "5", "4", "3", "2", "1" }, shown);
		// The filter keeps short log lines other than "False", which here are only the countdown's
		// sound names.
		Assert.Equal(new[] { "Five", "Four", "Three", "Two", "One" }, Debug.Logged.Where(l => l.Length < 6 && l != "False"));
		Scene.Run(20);
		Assert.True(RaceScene.FD.CurrentPosition > start);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void AfterGoTheBikeRidesTheCurvesFasterWithABetterEngineAndSteers()
	{
		var speed = new float[2];
		for (int jet = 0; jet < 2; jet++)
		{
			// Each run starts from a fresh scene. The second run (JetType 3, gyro on, one AI
			// opponent) is left in place for every check below.
			Scene.Reset();
			RaceScene.Load(gv => { gv.JetType = jet * 3; gv.Gyro = jet == 1; }, jet);
			RaceScene.Go();
			Scene.Run(250);
			speed[jet] = RaceScene.FD.Speed;
		}
		// The better engine must be at least 10% faster after 250 frames.
		Assert.True(speed[1] > speed[0] * 1.1f);
		FrontDetector fd = RaceScene.FD;
		PlayerBike bike = RaceScene.Bike;
		Assert.True(fd.CurrentPosition > 0.3f);
		// The front detector stays on the curve at its own path time.
		Assert.True(Vector3.Distance(Curve(fd.CurrentPosition), fd.transform.position) < 0.01f);
		Assert.Equal(-5.5, bike.transform.position.y, 0.1);   // on the floor of the tube
		// The meter truncates Speed × 100; for example, 1.234 shows "123 Km/h".
		Assert.Equal((int)(fd.Speed * 100) + " Km/h", RaceScene.Get<TextMesh>("SpeedMeter").text);
		Assert.True(bike.thisCamera.fieldOfView > 70);
		Assert.True(bike.LeftExhaust.localVelocity.y < -0.4f && bike.SmokeEmitor.emit);
		// At speed 2 the exhausts emit at most 2 × 50 − 50 = 50.
		Assert.Equal(fd.Speed * 50 - 50, bike.LeftExhaust.maxEmission, 0.1);
		Assert.Equal("Bike", bike.ClosestOponent.name);   // the AI opponent's ghost, marked
		Assert.Contains("Texture: Target", GUI.drawn);
		Transform ghost = bike.ClosestOponent.transform, cam = bike.thisCamera.transform;
		Assert.True(Vector3.Dot(ghost.forward, (cam.position - ghost.position).normalized) > 0.999f);   // billboard
		Assert.True(Vector3.Distance(Pos("MomentumHelper"), bike.transform.position) < 5);
		var sign = new HashSet<string>();
		// Over 50 frames the sign shows exactly two texts, with and without a trailing block.
		for (int i = 0; i < 50; i++) { Scene.Frame(); sign.Add(RaceScene.Get<TextMesh>("TrackName").text); }
		Assert.Equal(new[] { "METRO CITY", "METRO CITY\u2588" }, sign.OrderBy(t => t));
		Material screen = RaceScene.Get<Renderer>("ScreenSprite").materials[0];
		float frame = screen.offsets["_MainTex"].x;
		Scene.Run(2f);
		// ScreenSprite's offset is 0.25, so two frames in 2 s add 0.5.
		Assert.Equal(frame + 0.5f, screen.offsets["_MainTex"].x, 4);   // the sprite's next frame once a second

		Input.axes["Horizontal"] = 1;
		Scene.Run(10);
		// Holding the horizontal axis at 1 for 10 frames rolls the bike past 20.
		Assert.True(bike.rotationZ > 20);
		Input.axes["Horizontal"] = 0;
		// (60, 60) is the middle of the left joystick's 120 × 120 area.
		Input.touches = new[] { new Touch { position = new Vector2(60, 60) } };   // the left joystick
		Scene.Run(20);
		Assert.True(bike.rotationZ < 0);
		Input.touches = new Touch[0];
		Scene.Run(30);
		float roll = bike.rotationZ;
		Input.acceleration = new Vector3(0, -0.5f, 0);   // the phone tilted, with the gyro on
		Scene.Run(5);
		// With the gyro on, a −0.5 tilt adds 8 to the roll each frame: 5 frames give 40.
		Assert.Equal(roll + 5 * 8, bike.rotationZ, 0.01);
		Input.acceleration = Vector3.zero;

		// the camera button: inside camera, front camera, back to the bike's
		foreach (string on in new[] { "CameraInt", "CameraFront", "" })
		{
			// Pressed for one frame and released for one; each press moves to the next camera.
			Input.buttons.Add("Cam"); Scene.Frame(); Input.buttons.Clear(); Scene.Frame();
			Assert.Equal(on == "CameraInt", bike.transform.Find("CameraInt").camera.enabled);
			Assert.Equal(on == "CameraFront", bike.transform.Find("CameraFront").camera.enabled);
		}
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void AnObstacleHitCountsCutsTheSpeedByThePenetrabilityAndVibratesButShieldsLetThrough()
	{
		GlobalVariables gv = RaceScene.Load(g => { g.GlassType = 2; g.Vibrations = 1; });
		RaceScene.Go();
		PlayerBike bike = RaceScene.Bike;
		// a side scrape before the bike turns: the left collider pushes it right
		Scene.Run(5);
		// A tiny copy at the left side collider scrapes the bike and pushes its collider roll
		// positive, but it is not counted as a collision.
		GameObject scrape = Put("Obst_HR", bike.transform.Find("SideColliderL").position);
		scrape.transform.localScale = Vector3.one * 0.02f;
		Scene.Frame();
		scrape.SetActive(false);
		Assert.True(bike.rotationZ_Collider > 0 && bike.CollisionCount == 0);

		float before = RaceScene.FD.Speed;
		Hit("Obst_HR").SetActive(false);
		// The bike is still slow here, yet the hit lowers its speed.
		Assert.True(RaceScene.FD.Speed < before);   // a slow bike slows down too

		Scene.Run(600);
		before = RaceScene.FD.Speed;
		Hit("Obst_HR").SetActive(false);
		Assert.Equal(2, bike.CollisionCount);
		// At speed after 600 frames the hit takes 0.5 − 0.16 × 0.5 = 0.42 off.
		Assert.Equal(before - (0.5f - 0.16f * 0.5f), RaceScene.FD.Speed, 0.05);
		// With vibrations on, each of the two counted hits vibrates once.
		Assert.Equal(2, iPhoneUtils.Vibrations);
		Assert.Equal(1, bike.transform.Cast<Transform>().Count(t => t.name == "BarrierPulse(Clone)"));
		Scene.Run(5.1f);
		Assert.Null(bike.transform.Find("BarrierPulse(Clone)"));   // gone after its 5 s

		gv.PassShieldMode = true;
		// Under either shield the hit is not counted: the count stays 2, and the speed shield even
		// raises the speed by more than 0.09.
		Hit("Obst_HR").SetActive(false);
		gv.PassShieldMode = false;
		gv.SpeedShieldMode = true;
		before = RaceScene.FD.Speed;
		Hit("Obst_HR").SetActive(false);
		Assert.True(RaceScene.FD.Speed > before + 0.09f);
		Assert.Equal(2, bike.CollisionCount);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void InHardCoreModeAHitThrowsTheBikeBack()
	{
		RaceScene.Load(g => g.HardCoreMode = true);
		RaceScene.Go();
		Scene.Run(100);
		Hit("Obst_HR").SetActive(false);
		float at = RaceScene.FD.CurrentPosition;
		// A negative speed means the bike moves back along the path, which the next check shows.
		Assert.True(RaceScene.FD.Speed < 0);
		Scene.Run(3);
		Assert.True(RaceScene.FD.CurrentPosition < at);
		Assert.Equal(1, RaceScene.Bike.CollisionCount);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void EachPowerUpHasItsEffectAndIsCounted()
	{
		GlobalVariables gv = RaceScene.Load();
		RaceScene.Go();
		Scene.Run(100);
		FrontDetector fd = RaceScene.FD;
		Material obstacles = RaceScene.Get<MeshRenderer>("ObstMatHelper").sharedMaterial;
		float before = fd.Speed;
		Hit("PUp_Speed");
		Assert.Equal(before + 1, fd.Speed, 0.01);
		before = fd.Speed;
		Assert.False(Hit("PUp_Breake"));   // taken
		// The brake halves the speed, and its object is destroyed when taken.
		Assert.Equal(before * 0.5, fd.Speed, 0.01);

		GameObject shield = Hit("PUp_PassShield");
		// The pass shield rides on the bike and tints the obstacles blue at half alpha for 15 s,
		// then they turn red and the shield is destroyed.
		Assert.Same(RaceScene.Bike.transform, shield.transform.parent);
		Assert.True(gv.PassShieldMode);
		Assert.Equal(new Color(0, 0, 1, 0.5f), obstacles.color);
		Scene.Run(15.1f);
		Assert.False(gv.PassShieldMode);
		Assert.Equal(new Color(1, 0, 0, 0.5f), obstacles.color);
		Assert.False(shield);

		Hit("PUp_SpeedShield");
		Assert.True(gv.SpeedShieldMode);
		Assert.Equal(Color.yellow.g, obstacles.color.g);
		// Four pickups are counted and no collision.
		Assert.Equal(4, RaceScene.Bike.PowerUps);
		Assert.Null(GameObject.Find("ButtonSound"));   // each pickup's sound goes when played
		Assert.Equal(0, RaceScene.Bike.CollisionCount);
		Assert.Empty(Scene.Errors);
	}

	[Theory]
	[InlineData("SP_CQ", 1, "2/2", 1200, 2)]     // behind the AI: second, credits for it and a clean race, next track open
	[InlineData("SP_CQ", 3, "4/4", 700, 1)]      // fourth: the track stays locked
	[InlineData("Generate", 0, "1/1", 0, 2)]     // a generated track wins no credits
	public void LapsEndInTheResultsTheCreditsTheUnlockAndTheRecord(string raceType, int ai, string place, int credits, int unlocked)
	{
		// Credits start at 1000, so each row's credits are what the race added.
		GlobalVariables gv = RaceScene.Load(g => { g.RaceType = raceType; g.Credits = 1000; }, ai);
		RaceScene.Go();
		Statistics stats = RaceScene.Stats;
		// The results appear only some time after the lap is counted.
		RaceScene.Until(() => stats.ActualLap == 1);
		Assert.Null(GameObject.Find("RaceResult"));
		RaceScene.Until(() => GameObject.Find("RaceResult"));
		Scene.Frame();
		Assert.True(stats.BestTimeLap > 10 && stats.BestTimeLap < 20);
		// Formats as m:ss.hh; for example, 13.25 gives "0:13.25".
		string best = string.Format("{0}:{1:00}.{2:00}", (int)stats.BestTimeLap / 60, (int)(stats.BestTimeLap % 60), (int)(stats.BestTimeLap % 1 * 100));
		string[] texts = { " Best Lap:    " + best, " Top Speed:  " + Mathf.Floor(stats.TopSpeed * 100) + " Kmh", " Position:     " + place,
			" Collisions:   0", " PowerUps:  0", " Credits:       " + (credits > 0 ? "" + credits : "N/A") };
		Assert.Equal(texts, new[] { "BestLap", "TopSpeed", "Position", "Collisions", "PowerUps", "CreditsTotal" }.Select(n => RaceScene.Get<TextMesh>(n).text));
		Assert.Equal(1000 + credits, gv.Credits);
		Assert.Equal(unlocked, gv.TrackUnlocked);
		RaceStats record = RaceScene.Get<RaceStats>("RaceStats");
		// Only an SP_CQ race writes the CQ record; a generated race leaves its defaults.
		Assert.Equal(raceType == "SP_CQ" ? new[] { best, place, "Yes" } : new[] { "0:00.00", "N/A", "Not Performed" }, new[] { record.CQ_Best, record.CQ_Place, record.CQ_Clean });
		// Exactly one Heyzap check-in carries the place and best lap.
		Assert.Contains("  Position " + place + "  Best Lap " + best, HeyzapLib.checkins.Single());
		// a lap of a minute and a bit: seconds and hundredths take two digits
		stats.BestTimeLap = 65.0625f;
		// 65.0625 gives 65 / 60 = 1, 65 % 60 = 5 and 0.0625 × 100 = 6.
		stats.SetStat();
		Assert.Equal(" Best Lap:    1:05.06", RaceScene.Get<TextMesh>("BestLap").text);
		// A second results copy sends a second check-in with the new time.
		Object.Instantiate(Resources.Load("RaceResults"));
		Scene.Frame();
		Assert.Contains("  Best Lap 1:05.06", HeyzapLib.checkins.Last());
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void OfTwoLapsTheFasterIsTheBestLap()
	{
		RaceScene.Load(g => g.LapCount = 2);
		RaceScene.Go();
		Statistics stats = RaceScene.Stats;
		RaceScene.Until(() => stats.ActualLap == 2);
		// The best lap after the first lap equals that lap's time.
		float first = stats.BestTimeLap;
		RaceScene.Until(() => GameObject.Find("RaceResult"));
		Assert.True(stats.BestTimeLap > 10 && stats.BestTimeLap < first);   // the second, at full speed
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void InAReversedRaceOnlyTheReversedLineCountsLaps()
	{
		RaceScene.Load(g => g.Reversed = true);
		RaceScene.Go();
		RaceScene.Until(() => RaceScene.Stats.ActualLap == 1);
		Assert.True(RaceScene.Get<TrackEnd>("TrackEndLine").Reversed);
		// The reversed race keeps only the reversed line, so laps are counted there alone.
		Assert.Single(Object.FindObjectsOfType(typeof(TrackEnd)));
		Assert.Empty(Scene.Errors);
	}

	[Theory]
	[InlineData("MetroCityNet", true)]
	[InlineData("GenerateTrack", false)]   // the random bike of a generated race is dropped
	public void PauseStopsTheRaceResumeGoesOnAndExitLeavesForTheMainMenu(string level, bool keepsProgress)
	{
		bool menu = false;
		Scene.RegisterLevel("MainMenuLevel", () => menu = true);
		RaceScene.Load(null, 0, level);
		RaceScene.Go();
		Scene.Run(50);
		// (30, 290) lies inside the pause button's area at (0, 260, 60 × 60).
		Input.touches = new[] { new Touch { position = new Vector2(30, 290) } };   // the pause button
		Scene.Frame();
		Input.touches = new Touch[0];
		float at = RaceScene.FD.CurrentPosition;
		Scene.Run(100);
		// While paused, 100 frames do not move the bike.
		Assert.Equal(at, RaceScene.FD.CurrentPosition);
		Assert.Equal(new[] { "Button: Resume", "Button: Exit" }, GUI.drawn.Where(d => d.StartsWith("Button")));
		// The click lands on Resume, and the race moves on within 5 frames.
		GUI.click = new Vector2(240, 125);
		Scene.Run(5);
		Assert.True(RaceScene.FD.CurrentPosition > at);
		Assert.DoesNotContain("Button: Resume", GUI.drawn);

		// Back brings the menu back, and this click lands on Exit.
		Input.buttons.Add("Back");
		Scene.Frame();
		Input.buttons.Clear();
		GUI.click = new Vector2(240, 195);
		Scene.Frame();
		Assert.True(menu);
		Assert.Equal("MainMenuLevel", Application.loadedLevelName);
		Scene.Frame();
		// Checked one frame after the menu loads: a fixed-track race keeps GlobalGameVariables and
		// a generated one drops it.
		Assert.Equal(keepsProgress, (bool)GameObject.Find("GlobalGameVariables"));
		Assert.Empty(Scene.Errors);
	}

	[Theory]
	[InlineData(false, 50)]
	[InlineData(true, 100)]
	public void RaceSettingsTakeEffect(bool on, int visibility)
	{
		RaceScene.Load(g => { g.Outside = g.Environment = g.Particles = on; g.Visibility = visibility; });
		RaceScene.Go();
		Scene.Run(5);
		PlayerBike bike = RaceScene.Bike;
		// The far plane is 150 + visibility × 30: 1650 at 50 and 3150 at 100.
		Assert.Equal(150 + visibility * 30, bike.thisCamera.farClipPlane);
		// −1 renders every layer, and ~1024 renders all but layer 10.
		Assert.Equal(on ? -1 : ~1024, bike.thisCamera.cullingMask);
		Assert.Equal(on, bike.SmokeEmitor.enabled);
		Assert.Equal(on, RaceScene.Get<MeshRenderer>("TubeOutside").enabled);
		Assert.Equal(!on, RaceScene.Get<MeshRenderer>("TubeInside").enabled);
		// Outside the tube the bike rides at 14; inside it is on the floor at −5.5.
		Assert.Equal(on ? 14 : -5.5, bike.transform.position.y, 0.1);   // outside or inside the tube
		Assert.Null(GameObject.Find("DepthEffects"));   // no depth textures on this device
		Assert.Empty(Scene.Errors);
	}
}

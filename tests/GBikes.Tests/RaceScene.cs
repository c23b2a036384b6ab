using System;
using UnityEngine;

/// The race level as its scene and prefabs would have it, built for the race tests (and the AI / multiplayer ones).
/// A fixed track is a closed loop: a path clip on TrackCurve's Animation; level "GenerateTrack" has none (generated).
/// The player's bike comes from the "Bike1" prefab (MPInit brings it), with its cameras, RaceStarter and SpeedMeter.
public static class RaceScene
{
	/// The loop: its radius and the length of its path clip (a lap at top speed takes about 13 s).
	public const float Radius = 400, Clip = 6;
	public static GlobalVariables GV { get { return Get<GlobalVariables>("GlobalGameVariables"); } }
	public static CurveHolder Track { get { return Get<CurveHolder>("TrackCurve"); } }
	public static FrontDetector FD { get { return Get<FrontDetector>("FrontDetector"); } }
	public static PlayerBike Bike { get { return Get<PlayerBike>("Bike1"); } }
	public static Statistics Stats { get { return Get<Statistics>("Statistics"); } }
	/// <summary>
	/// Returns null when no object has the name.
	/// </summary>
	public static T Get<T>(string name) where T : Component { GameObject go = GameObject.Find(name); return go ? go.GetComponent<T>() : null; }

	/// Registers the level's builder and the prefabs the race loads, and readies what the menus leave behind
	/// (GlobalGameVariables and RaceStats, kept across levels): a level, for a script that loads it.
	public static GlobalVariables Register(string level = "MetroCityNet", int aiOpponents = 0)
	{
		// Prefabs come first: the level builder loads "Bike1" and "NetworkGhost" from Resources
		// when the level loads.
		Prefabs();
		Scene.RegisterLevel(level, () => Level(level == "GenerateTrack", aiOpponents));
		// RaceStats is made only once and kept across loads, so its values carry from race to
		// race.
		if (!GameObject.Find("RaceStats")) UnityEngine.Object.DontDestroyOnLoad(new GameObject("RaceStats").AddComponent<RaceStats>());
		// An existing GlobalGameVariables is reused, settings and all.
		return GV ?? new GameObject("GlobalGameVariables").AddComponent<GlobalVariables>();
	}

	/// A single-player race of one lap on the fixed loop as an SP_xx script sets it (its power-ups at steps 40, 60, 80, 100,
	/// on the far side of the tube), changed by settings, then its level loaded.
	public static GlobalVariables Load(Action<GlobalVariables> settings = null, int aiOpponents = 0, string level = "MetroCityNet")
	{
		GlobalVariables gv = Register(level, aiOpponents);
		// Every flag an SP_xx script sets is reset here, so each caller's settings start from the
		// same race.
		gv.SinglePlayer = true; gv.Outside = gv.Reversed = gv.HardCoreMode = gv.RandomPUPs = false;
		gv.LapCount = 1; gv.RaceType = "SP_CQ";
		gv.GreenOBSNumber = new[] { new Vector2(40, 180) }; gv.RedOBSNumber = new[] { new Vector2(60, 180) };
		gv.BlueOBSNumber = new[] { new Vector2(80, 180) }; gv.YellowOBSNumber = new[] { new Vector2(100, 180) };
		// Settings apply before the load, so the level and its scripts see them from their start.
		if (settings != null) settings(gv);
		Application.LoadLevel(level);
		return gv;
	}

	/// Runs until the track is ready, then touches the screen until MPInit has brought the bike in.
	public static void Touch()
	{
		Until(() => Track.CurvesReady);
		// The touch counts only once the curves are ready; it is held until the bike is in, then
		// released.
		Input.anyKey = true;
		Until(() => Bike);
		Input.anyKey = false;
	}
	/// Touches the screen and runs until the countdown shows GO.
	public static void Go()
	{
		Touch();
		Until(() => Get<TextMesh>("RaceStarter").text == "GO");
	}
	public static void Until(Func<bool> done, int frames = 5000)
	{
		// Throws after the given number of frames (5000 by default) instead of looping forever.
		for (int i = 0; !done(); i++)
			if (i < frames) Scene.Frame(); else throw new TimeoutException("race: condition not met in " + frames + " frames");
	}

	/// A point of the loop at a time of its path clip (dir -1: the reversed path).
	public static Vector3 At(float t, int dir = 1)
	{
		// A circle of Radius around (Radius, 0, 0) starting at the origin: t 0 gives (0, 0, 0), t
		// 1.5 gives (400, 0, 400), t 3 (half of Clip) gives (800, 0, 0); dir -1 mirrors z.
		float a = dir * 2 * Mathf.PI * t / Clip;
		return new Vector3(Radius - Radius * Mathf.Cos(a), 0, Radius * Mathf.Sin(a));
	}
	static AnimationClip Loop(int dir)
	{
		AnimationCurve x = new AnimationCurve(), z = new AnimationCurve();
		// 49 keys 0.125 s apart; the last, at t = Clip, lands on the first point and closes the
		// loop.
		for (int i = 0; i <= 48; i++)
		{
			Vector3 p = At(Clip * i / 48, dir);
			x.AddKey(Clip * i / 48, p.x);
			z.AddKey(Clip * i / 48, p.z);
		}
		AnimationClip clip = new AnimationClip();
		clip.SetCurve("", typeof(Transform), "localPosition.x", x);
		clip.SetCurve("", typeof(Transform), "localPosition.z", z);
		return clip;
	}

	static GameObject Obj(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}
	static GameObject Box(GameObject go, string tag, Vector3 size, int layer = 0)
	{
		go.tag = tag; go.layer = layer;
		go.GetComponent<BoxCollider>().size = size;
		return go;
	}
	static Material obstacleMat;

	static void Level(bool generated, int aiOpponents)
	{
		GameObject track = Obj(null, "TrackCurve", typeof(Animation), typeof(CurveHolder));
		CurveHolder ch = track.GetComponent<CurveHolder>();
		ch.CurveName = "Track"; ch.CurveNameReversed = "TrackReversed";
		// The generated track gets an empty clip and no reversed one.
		if (generated) track.animation.AddClip(new AnimationClip(), "Track");
		else { track.animation.AddClip(Loop(1), "Track"); track.animation.AddClip(Loop(-1), "TrackReversed"); }
		Obj(null, "ObstMatHelper", typeof(MeshRenderer)).renderer.sharedMaterial = obstacleMat;
		Obj(null, "Statistics", typeof(Statistics));
		Obj(null, "PlayerSpawn");
		// Finish lines a twelfth of the loop in (t 0.5 of 6), one each way, on layer 11; the
		// reversed one is flagged for reversed races.
		Box(Obj(null, "TrackEndLine", typeof(BoxCollider), typeof(TrackEnd)), "Finish", Vector3.one * 60, 11).transform.position = At(0.5f);
		GameObject reversedLine = Box(Obj(null, "TrackEndLine", typeof(BoxCollider), typeof(TrackEnd)), "Finish", Vector3.one * 60, 11);
		reversedLine.transform.position = At(0.5f, -1);
		reversedLine.GetComponent<TrackEnd>().Reversed = true;
		// an obstacle in the top of the tube, at 2 s of the path
		Box(Obj(null, "Barrier", typeof(BoxCollider), typeof(MeshRenderer)), "Untagged", new Vector3(4, 2, 4)).transform.position = At(2) + Vector3.up * 3;
		GameObject.Find("Barrier").renderer.sharedMaterial = obstacleMat;

		// the screen: joysticks, the pause and camera buttons (touch areas), the fly-by camera that waits for a touch
		Obj(null, "LeftJoystick", typeof(GUITexture), typeof(Joystick)).GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 120, 120);
		Obj(null, "RightJoystick", typeof(GUITexture), typeof(Joystick)).GetComponent<GUITexture>().pixelInset = new Rect(360, 0, 120, 120);
		Obj(null, "PauseButton", typeof(GUITexture), typeof(Joystick), typeof(Disconnect)).GetComponent<GUITexture>().pixelInset = new Rect(0, 260, 60, 60);
		Obj(null, "CamButton", typeof(GUITexture), typeof(Joystick), typeof(ChangeCam)).GetComponent<GUITexture>().pixelInset = new Rect(420, 260, 60, 60);
		GameObject menuCam = Obj(null, "MenuCamera", typeof(Camera), typeof(Animation), typeof(MenuCamera));
		menuCam.tag = "MainCamera";
		AnimationClip flyby = new AnimationClip();
		flyby.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0, 50), new Keyframe(100, 50)));
		menuCam.animation.AddClip(flyby, "Flyby");
		menuCam.animation.Play();

		MPInit mp = Obj(null, "MultiplayerInit", typeof(MPInit)).GetComponent<MPInit>();
		mp.enabled = false;
		// Bike1 and NetworkGhost must already be registered as prefabs when the level is built.
		mp.PlayerPrefab = (GameObject)Resources.Load("Bike1");
		Obj(null, "NetworkAntiLag", typeof(AntiLag)).GetComponent<AntiLag>().enabled = false;
		GameObject.Find("NetworkAntiLag").GetComponent<AntiLag>().GhostModel = (GameObject)Resources.Load("NetworkGhost");
		// RaceStarter's stand-in until the bike brings the real one (the AI read its text from the start)
		Obj(null, "RaceStarter", typeof(TextMesh), typeof(LoadDestroy));
		// the settings' parts of the level: tube walls seen from inside / outside, effects for devices with depth textures
		Obj(null, "TubeOutside", typeof(MeshRenderer), typeof(HideExt));
		Obj(null, "TubeInside", typeof(MeshRenderer), typeof(HideInt));
		Obj(null, "DepthEffects", typeof(MobileDisabler));
		// the level's moving parts: lights, water, signs, viewpoints
		Transform spawn = GameObject.Find("PlayerSpawn").transform;
		Obj(null, "TunnelLight", typeof(LightCone));
		Obj(null, "Spotlight", typeof(LookAt)).GetComponent<LookAt>().Watch = spawn;
		Obj(null, "Water", typeof(MeshRenderer), typeof(UVAnimation), typeof(UVAnimationDetailMap));
		Obj(null, "Screens", typeof(MeshRenderer), typeof(UVAnimation2));
		Obj(null, "ScreenSprite", typeof(MeshRenderer), typeof(UVAnimationSPRITE)).GetComponent<UVAnimationSPRITE>().offset = new Vector2(0.25f, 0);
		Obj(null, "TrackName", typeof(TextMesh), typeof(TextEndMark)).GetComponent<TextMesh>().text = "METRO CITY";
		Obj(null, "StartViewpoint", typeof(MainViewpoint)).GetComponent<MainViewpoint>().LookAtObj = spawn;
		Obj(null, "ReplayCamera", typeof(Camera), typeof(SmoothFollow)).GetComponent<SmoothFollow>().target = spawn;

		for (int i = 0; i < aiOpponents; i++)
		{
			GameObject go = Obj(null, "AIOponent" + i, typeof(MeshRenderer), typeof(AIOponents));
			go.tag = "AI";
			AIOponents ai = go.GetComponent<AIOponents>();
			// Each AI opponent gets its index as StartPos.
			ai.StartPos = i;
			ai.CrashS = new AudioClip { name = "Crash" }; ai.BarrierS = new AudioClip { name = "Barrier" };
		}
	}

	static void Prefabs()
	{
		// A new material each Register; the level's helper, the barrier and the obstacle prefabs
		// share this one instance.
		obstacleMat = new Material { name = "Obstacle" };
		// The pulses are registered before BikePrefab, which loads SidePulse and BarrierPulse from
		// Resources.
		foreach (string name in new[] { "BarrierPulse", "SidePulse", "CollisionPulse" }) Scene.Prefab(name).AddComponent<SelfDestruct>();
		BikePrefab();
		foreach (Type t in new[] { typeof(PUp_Speed), typeof(PUp_Breake), typeof(PUp_PassShield), typeof(PUp_SpeedShield) })
		{
			GameObject pup = Scene.Prefab(t.Name);
			pup.AddComponent<BoxCollider>(); pup.AddComponent<MeshRenderer>(); pup.AddComponent(t);
			Box(pup, "PUp", Vector3.one * 1.5f);
		}
		// obstacles: beams across the tube, longer for the outside of it
		foreach (string name in new[] { "Obst_HR", "Obst_Cross", "Obst_Out1", "Obst_Out2", "Obst_Out3" })
		{
			GameObject obst = Scene.Prefab(name);
			obst.AddComponent<BoxCollider>(); obst.AddComponent<MeshRenderer>().sharedMaterial = obstacleMat;
			// Beams are 8 wide, the Obst_Out ones 40.
			Box(obst, "Untagged", new Vector3(name.StartsWith("Obst_Out") ? 40 : 8, 2, 2));
		}
		Scene.Prefab("Navigator").AddComponent<MeshRenderer>();
		GameObject ghost = Scene.Prefab("NetworkGhost");
		// The ghost's visible bike is tagged Target; the tests expect the closest opponent by this
		// name, "Bike".
		GameObject ghostBike = Obj(ghost, "Bike", typeof(MeshRenderer), typeof(billboard));
		ghostBike.tag = "Target";
		Obj(ghostBike, "SmokeTrail", typeof(EllipsoidParticleEmitter));

		GameObject results = Scene.Prefab("RaceResults");
		results.AddComponent<HeyZapResult>();
		foreach (string name in new[] { "BestLap", "TopSpeed", "Position", "Collisions", "PowerUps", "CreditsTotal" }) Obj(results, name, typeof(TextMesh));
	}

	/// The player's bike: Bike1 (tagged Player, its collider, NetworkView, PlayerBike) with exhausts, smoke, side and whiz
	/// colliders; beside it the front and rear detectors, the orientation helper and the camera with the countdown and speed meter.
	static void BikePrefab()
	{
		GameObject root = Scene.Prefab("Bike1");
		// Root and bike share the name Bike1; once instantiated the root becomes "Bike1(Clone)",
		// so the name finds only the bike.
		GameObject bike = Box(Obj(root, "Bike1", typeof(BoxCollider), typeof(MeshRenderer), typeof(NetworkView), typeof(PlayerBike)), "Player", new Vector3(2, 1, 4));
		GameObject front = Obj(root, "FrontDetector", typeof(FrontDetector)), rear = Obj(root, "RearDetector");
		Obj(root, "OrientationHelper", typeof(MeshRenderer));
		Obj(root, "MomentumHelper", typeof(Momentum)).GetComponent<Momentum>().Bike = bike.transform;
		GameObject cam = Obj(root, "Camera", typeof(Camera), typeof(Animation), typeof(SetVisibility), typeof(InitCamEnvironment), typeof(LocalOnly));
		cam.tag = "MainCamera";
		cam.animation.AddClip(new AnimationClip(), "CameraCalm");
		cam.animation.AddClip(new AnimationClip(), "CameraShake");
		GameObject starter = Obj(cam, "RaceStarter", typeof(TextMesh), typeof(CountDown), typeof(LocalOnly));
		GameObject meter = Obj(cam, "SpeedMeter", typeof(TextMesh), typeof(SpeedMeter));
		// Both extra cameras start off; the camera button turns them on in turn.
		foreach (string name in new[] { "CameraInt", "CameraFront" }) Obj(bike, name, typeof(Camera)).GetComponent<Camera>().enabled = false;
		GameObject smoke = Obj(bike, "SmokeTrail", typeof(EllipsoidParticleEmitter), typeof(InitSmokeTrail));
		GameObject left = Obj(bike, "LeftExhaust", typeof(EllipsoidParticleEmitter), typeof(ParticleLimiter));
		GameObject right = Obj(bike, "RightExhaust", typeof(EllipsoidParticleEmitter), typeof(ParticleLimiter));
		for (int side = -1; side <= 1; side += 2)
		{
			// Left at x -1.5 with reaction +1, right at +1.5 with -1: each reaction has the
			// opposite sign of its side.
			GameObject sc = Box(Obj(bike, side < 0 ? "SideColliderL" : "SideColliderR", typeof(BoxCollider), typeof(SideCollider)), "PCollider", new Vector3(1, 1, 3));
			sc.transform.localPosition = new Vector3(side * 1.5f, 0, 0);
			sc.GetComponent<SideCollider>().reaction = -side;
			sc.GetComponent<SideCollider>().SidePulse = ((GameObject)Resources.Load("SidePulse")).transform;
		}
		Box(Obj(bike, "WhizCollider", typeof(BoxCollider), typeof(WhizCollider)), "PCollider", Vector3.one * 8);
		GameObject camTarget = Obj(bike, "CamTarget", typeof(BikeShake)), camWatch = Obj(bike, "CamWatch");
		camTarget.transform.localPosition = new Vector3(0, 1, -2);
		camWatch.transform.localPosition = new Vector3(0, 0, 3);

		PlayerBike pb = bike.GetComponent<PlayerBike>();
		pb.RearDetectorT = rear.transform; pb.FrontDetectorT = front.transform; pb.MomentumHelper = root.transform.Find("MomentumHelper");
		pb.BarrierPulse = ((GameObject)Resources.Load("BarrierPulse")).transform;
		pb.LeftExhaust = left.GetComponent<EllipsoidParticleEmitter>(); pb.RightExhaust = right.GetComponent<EllipsoidParticleEmitter>();
		pb.TurbineL = new AudioClip { name = "TurbineL" }; pb.TurbineS = new AudioClip { name = "TurbineS" };
		pb.TurbineH = new AudioClip { name = "TurbineH" }; pb.CrashS = new AudioClip { name = "Crash" };
		pb.thisCamera = cam.GetComponent<Camera>(); pb.CamTransform = cam.transform;
		pb.camTarget = camTarget.transform; pb.camWatch = camWatch.transform;
		pb.TargetImage = new Texture { name = "Target" };
		FrontDetector fd = front.GetComponent<FrontDetector>();
		fd.RearDetector = rear.transform; fd.Bike = bike;
		// Both LocalOnly components point at this bike.
		cam.GetComponent<LocalOnly>().Bike = starter.GetComponent<LocalOnly>().Bike = bike;
		meter.GetComponent<SpeedMeter>().FrontDetector = front;
		meter.GetComponent<SpeedMeter>().Bike = bike;
	}
}

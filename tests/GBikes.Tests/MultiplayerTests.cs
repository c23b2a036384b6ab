/*
 * Covers the multiplayer menus and a two-player race with no real network. The first test drives
 * the menu buttons on a camera with MainCamera and checks the track choice and the settings stored
 * in GlobalVariables. The second loads RaceScene with SinglePlayer off, adds a remote player's
 * copy of the bike whose NetworkView is not mine, and stands in for the network with Deliver: each
 * frame the local bike's PlayerNetworkInit writes its distance and speed into a BitStream and the
 * remote copy reads them back, offset by a chosen lead. Ride interleaves frames and deliveries, so
 * the tests control who is ahead and check the ranking and the ghost.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// Multiplayer: the menus, and a race on RaceScene's level with a remote player's bike copy.
public class MultiplayerTests : Host
{
	/// <summary>
	/// Unlike the menu tests' buttons, these have no renderer or Button tag: just a collider to
	/// click and the ButtonScript.
	/// </summary>
	static GameObject Button(GameObject parent, string name, string script)
	{
		GameObject b = Child(parent, name, typeof(BoxCollider), typeof(ButtonScript));
		((ButtonScript)b.GetComponent("ButtonScript")).BScript = script;
		return b;
	}
	/// <summary>
	/// Counts only direct children of the camera with that name.
	/// </summary>
	static int Under(GameObject cam, string name) { return cam.transform.Cast<Transform>().Count(t => t.name == name); }

	[Fact]
	public void MultiplayerMenusOpenAndTrackSettingsAreStored()
	{
		GlobalVariables gv = Globals();
		gv.Outside = gv.HardCoreMode = true;   // kept: TrackSettings starts from the stored settings
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(MainCamera));
		cam.tag = "MainCamera";
		((MainCamera)cam.GetComponent("MainCamera")).LookAtObj = Make("ViewPoint_Main").transform;
		Make("ViewPoint_MP").transform.position = new Vector3(10, 0, 0);
		GameObject mainMenu = Child(cam, "MainMenu");
		Scene.Prefab("MultiplayerMenu");
		Scene.Prefab("TrackSettings").AddComponent(typeof(TrackSettings));
		GameObject mp = Button(mainMenu, "Multiplayer", "NetworkGUI");
		Scene.Run(2);

		// 40 s after the click the main menu is already pushed back but the MultiplayerMenu is not
		// yet there; it arrives under the camera by 120 s and NetworkGUI removes itself.
		Scene.Click(mp);
		Scene.Run(40);
		Assert.Equal(-20, mainMenu.transform.localPosition.z);
		Assert.Null(GameObject.Find("MultiplayerMenu"));
		Scene.Run(80);
		Assert.Equal(cam.transform, GameObject.Find("MultiplayerMenu").transform.parent);
		Assert.Null(mp.GetComponent("NetworkGUI"));

		// TrackSelect should store the button's name, CityNet, as the track, close the track menu
		// and open the Track Settings GUI.
		GameObject track = Button(Child(cam, "TrackMenu"), "CityNet", "TrackSelect");
		Scene.Run(1);
		Scene.Click(track);
		Scene.Run(2);
		Assert.Equal("CityNet", gv.Track);
		Assert.Null(GameObject.Find("TrackMenu"));
		Assert.Contains("Label: Track Settings", GUI.drawn);

		// The two GUI clicks should leave Reversed set, keep the stored Outside and HardCoreMode,
		// close TrackSettings and put a second MultiplayerMenu under the camera.
		foreach (Vector2 at in new[] { new Vector2(350, 80), new Vector2(100, 240) })
		{
			GUI.click = at;
			Scene.Run(2);
		}
		Assert.True(gv.Reversed);
		Assert.True(gv.Outside);
		Assert.True(gv.HardCoreMode);
		Assert.Null(GameObject.Find("TrackSettings"));
		Assert.Equal(2, Under(cam, "MultiplayerMenu"));
		Assert.Empty(Scene.Errors);
	}

	/// What the network delivers each frame: the local bike's state, to the remote player's copy, which is that far ahead.
	static void Deliver(PlayerNetworkInit local, PlayerNetworkInit remote, float ahead)
	{
		BitStream stream = new BitStream { isWriting = true };
		local.OnSerializeNetworkView(stream, new NetworkMessageInfo());
		stream.isWriting = false;
		remote.OnSerializeNetworkView(stream, new NetworkMessageInfo());
		// Added after the read, which overwrites Dist: local Dist 10 and ahead 0.3 leave the
		// remote copy at 10.3.
		remote.Dist += ahead;
	}
	static void Ride(int frames, PlayerNetworkInit local, PlayerNetworkInit remote, float ahead)
	{
		for (int i = 0; i < frames; i++) { Scene.Frame(); Deliver(local, remote, ahead); }
	}
	static int Named(string name) { return Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name); }

	[Fact]
	public void MultiplayerRaceWaitsForThePlayersRanksThemAndShowsTheRemoteOneAsAGhost()
	{
		Network.isServer = true;   // this peer hosts the race of GlobalVariables' PlayerNumber (2) players
		RaceScene.Load(g => g.SinglePlayer = false, 1);   // the level's AI opponent is dropped
		GameObject prefab = (GameObject)Resources.Load("Bike1");
		// Added to the prefab's bike so the local bike and the remote copy made from it both carry
		// one.
		prefab.transform.Find("Bike1").gameObject.AddComponent<PlayerNetworkInit>();   // on each player's bike
		RaceScene.Touch();
		Scene.Frame();
		FrontDetector fd = RaceScene.FD;
		float start = fd.CurrentPosition;
		TextMesh starter = RaceScene.Get<TextMesh>("RaceStarter");
		// With only one player in, 300 s pass with no countdown, the bike not moving and AntiLag
		// off.
		Scene.Run(300);
		Assert.Equal("", starter.text);
		Assert.Equal(start, fd.CurrentPosition);
		Assert.False(RaceScene.Get<AntiLag>("NetworkAntiLag").enabled);

		// the second player's bike comes in
		GameObject remote = (GameObject)Object.Instantiate(prefab);
		GameObject remoteBike = remote.transform.Find("Bike1").gameObject;
		// Not mine, so the copy's PlayerNetworkInit Update returns at once and its Dist and Speed
		// come only from Deliver.
		remoteBike.GetComponent<NetworkView>().isMine = false;
		PlayerNetworkInit remoteInit = remoteBike.GetComponent<PlayerNetworkInit>();
		PlayerNetworkInit localInit = RaceScene.Bike.GetComponent<PlayerNetworkInit>();
		Scene.Run(2);
		// The second bike starts the countdown; the remote copy adds no speed meter, starter,
		// camera or front detector of its own, and its bike stays hidden.
		Assert.Equal("5", starter.text);
		Assert.Single(Object.FindObjectsOfType(typeof(SpeedMeter)));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Named("RaceStarter"), Named("Camera"), Named("FrontDetector") });
		Assert.Empty(Object.FindObjectsOfType(typeof(LoadDestroy)));
		Assert.False(remoteBike.renderer.enabled);
		RaceScene.Until(() => starter.text == "GO");

		Statistics stats = RaceScene.Stats;
		// The remote player stays 0.3 ahead from the start, so by lap 1 and 50 more frames the
		// local player should be second.
		RaceScene.Until(() => { Deliver(localInit, remoteInit, 0.3f); return stats.ActualLap == 1; });
		Ride(50, localInit, remoteInit, 0.3f);
		Assert.Equal(new[] { fd.CurrentPosition, fd.Speed }, new[] { localInit.Dist, localInit.Speed });
		Assert.Equal(localInit.Speed, remoteInit.Speed);
		Assert.Equal(2, stats.PlayerPOS);
		CurveHolder c = RaceScene.Track;
		float d = remoteInit.Dist;
		Scene.Frame();
		// A frame without a delivery leaves the remote copy's Dist where the network last put it.
		Assert.Equal(d, remoteInit.Dist);   // a remote player's values are the network's
		Vector3 ghost = GameObject.Find("NetworkGhost(Clone)").transform.position;
		Assert.True(Vector3.Distance(ghost, new Vector3(c.TransformX.Evaluate(d), c.TransformY.Evaluate(d), c.TransformZ.Evaluate(d))) < 15);
		// The ghost is drawn near the track point at the remote player's distance, far from the
		// local bike.
		Assert.True(Vector3.Distance(ghost, RaceScene.Bike.transform.position) > 100);
		// Two deliveries with the remote 0.3 behind should put the local player first.
		Ride(2, localInit, remoteInit, -0.3f);
		Assert.Equal(1, stats.PlayerPOS);

		Input.buttons.Add("Back");
		Scene.Run(2);
		Assert.Equal("MainMenuLevel", Application.loadedLevelName);
		Assert.Empty(Scene.Errors);
	}
}

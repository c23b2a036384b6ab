/*
 * Builds the main menu level from plain objects for every test and then drives the game's menu
 * scripts through frames, the Back input and clicks. MenuHost's constructor runs after Host's,
 * which resets the engine, so each test starts from the same camera, view points, boards and
 * prefabs. Button gives a menu entry whose ButtonScript names the script to add, and Press also
 * clicks it after one run of the scene. BackToMenuTests checks what the Back input saves and
 * resets, and what the MainMenuRoot button restores.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The main menu level as its scene has it: camera with MainCamera and the credits' clip, view points, the menu
/// under the camera, the boards, the button manager; the prefabs the menu loads (MainMenu, GameType, TuningMenu).
public abstract class MenuHost : Host
{
	protected GlobalVariables gv;
	protected GameObject cam, mainMenu;
	protected MainCamera camera;

	protected MenuHost()
	{
		gv = Globals();
		Make("RaceStats", typeof(RaceStats));
		cam = Make("Main Camera", typeof(Camera), typeof(Animation), typeof(MainCamera));
		cam.tag = "MainCamera";
		AnimationClip clip = new AnimationClip();
		// A linear ramp of the camera's local x, from 0 at 0 s to 10 at 10 s, with slope 1 at both
		// keys.
		clip.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(10, 10, 1, 1)));
		cam.animation.AddClip(clip, "Credits");
		camera = (MainCamera)cam.GetComponent("MainCamera");
		camera.LookAtObj = Make("ViewPoint_Main").transform;
		// The two side view points sit 10 units either side of ViewPoint_Main at the origin, so
		// the tests read where the camera has turned from its x.
		Make("ViewPoint_SinglePlayer").transform.position = new Vector3(-10, 0, 0);
		Make("ViewPoint_Settings").transform.position = new Vector3(10, 0, 0);
		mainMenu = Child(cam, "MainMenu");
		// CreditsNames starts squashed to zero width; the tests expect width 1 while the credits
		// show and 0 after Back.
		Make("CreditsNames").transform.localScale = new Vector3(0, 1, 1);
		Make("SingleRaces", typeof(ShowRaces));
		Make("G-Bikes");
		Make("SettingsMenu", typeof(ShowSettings));
		Make("ButtonManager", typeof(PhoneButtons));
		// The MainMenu prefab gets a Play entry that adds GameType, and GameType a Single entry
		// that adds SinglePlayer.
		Button(Scene.Prefab("MainMenu"), "Play", "GameType");
		Button(Scene.Prefab("GameType"), "Single", "SinglePlayer");
		Scene.Prefab("TuningMenu");
	}

	/// A menu button 5 units before its parent, pressing BScript.
	protected static GameObject Button(GameObject parent, string name, string script)
	{
		GameObject b = Child(parent, name, typeof(MeshRenderer), typeof(BoxCollider), typeof(ButtonScript));
		b.tag = "Button";
		b.transform.localPosition = new Vector3(0, 0, 5);
		((ButtonScript)b.GetComponent("ButtonScript")).BScript = script;
		return b;
	}
	protected static GameObject Press(GameObject parent, string name, string script)
	{
		GameObject b = Button(parent, name, script);
		// The new button goes through a run of the scene before it is clicked.
		Scene.Run(1);
		Scene.Click(b);
		return b;
	}
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}

public class BackToMenuTests : MenuHost
{
	[Fact]
	public void BackSavesClosesBoardsAndBringsBackTheMainMenu()
	{
		// Stands the scene in the tuning menu: no MainMenu, a TunningMenu under the camera, both
		// boards open and the camera on the settings view point at x = 10.
		Object.Destroy(mainMenu);
		Child(cam, "TunningMenu");
		Get<ShowRaces>("SingleRaces").enable = Get<ShowSettings>("SettingsMenu").enable = true;
		camera.LookAtObj = GameObject.Find("ViewPoint_Settings").transform;
		gv.SinglePlayer = true;
		gv.Credits = 640;
		Scene.Run(2f);
		Assert.True(camera.inPlace);
		Assert.Equal(10, cam.transform.position.x, 0.1);

		// Back stays held for the whole 3 s; it is counted only once, as the later release and
		// second press show.
		Input.axes["Back"] = 1;
		Scene.Run(3);
		Assert.Equal(2, gv.PlayedTimes);
		Assert.False(gv.SinglePlayer);
		Assert.Equal(640, PlayerPrefs.GetInt("Credits"));
		// CoF_Place was never set, so the saved RaceStats value is expected to be its default,
		// N/A.
		Assert.Equal("N/A", PlayerPrefs.GetString("CoF_Place"));
		Assert.False(Get<ShowRaces>("SingleRaces").enable || Get<ShowSettings>("SettingsMenu").enable);
		Assert.Null(GameObject.Find("TunningMenu"));
		// A new MainMenu with its Play entry is expected under the camera in place of the
		// destroyed one.
		Assert.Same(cam.transform, GameObject.Find("MainMenu/Play").transform.parent.parent);
		Assert.Equal("empty", Get<PhoneButtons>("ButtonManager").LastTouchedObject);
		Assert.Equal(0, GameObject.Find("CreditsNames").transform.localScale.x);

		Scene.Run(2f);
		Assert.True(camera.inPlace);
		Assert.Equal(0, cam.transform.position.x, 0.1);
		// Releasing Back and pressing it again should save one more play, 2 becoming 3.
		Input.axes["Back"] = 0;
		Scene.Run(1);
		Input.axes["Back"] = 1;
		Scene.Run(1);
		Assert.Equal(3, PlayerPrefs.GetInt("PlayedTimes"));
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void MainMenuRootBringsTheMovedMenuBack()
	{
		// Pushed back 20 units, where opening a submenu leaves it.
		mainMenu.transform.localPosition = new Vector3(0, 0, -20);
		camera.LookAtObj = GameObject.Find("ViewPoint_SinglePlayer").transform;
		Press(Make("Board"), "Back", "MainMenuRoot");
		Scene.Run(1);
		Assert.Equal("ViewPoint_Main", camera.LookAtObj.name);
		Assert.Equal(Vector3.zero, mainMenu.transform.localPosition);
		// Exactly one MainMenu under the camera: the existing menu is moved back rather than a
		// second one being loaded.
		Assert.Single(cam.transform.Cast<Transform>(), t => t.name == "MainMenu");
		Assert.Equal(2, PlayerPrefs.GetInt("PlayedTimes"));
		Assert.Empty(Scene.Errors);
	}
}

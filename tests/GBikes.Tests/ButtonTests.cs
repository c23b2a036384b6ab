/*
 * Presses each main menu entry and checks what the named script does: where the camera looks, how
 * far each menu is pushed back, which board opens, what the GUI draws and for how long, quitting,
 * and the check-in. Scene.Click presses a button directly; Touch instead feeds touches that the
 * ButtonManager's PhoneButtons reads, whose LastTouchedObject records what a touch last fell on.
 * The tests share only MenuHost's scene, rebuilt for each of them.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : MenuHost
{
	/// <summary>
	/// Replaces the touches on each call, all at screen height 160; Touch() with no points lifts
	/// every finger.
	/// </summary>
	static void Touch(params float[] x) { Input.touches = System.Array.ConvertAll(x, p => new Touch { position = new Vector2(p, 160) }); }

	[Fact]
	public void ClickOpensGameTypeAndATouchThereOpensTheRaceBoard()
	{
		Press(mainMenu, "Play", "GameType");
		Assert.True(Get<AudioSource>("ButtonSound").isPlaying);
		Scene.Run(2);
		GameObject gameType = GameObject.Find("GameType"), single = GameObject.Find("GameType/Single");
		Assert.Same(cam.transform, gameType.transform.parent);
		// Opening GameType pushes the main menu 20 units back.
		Assert.Equal(-20, mainMenu.transform.localPosition.z);

		Touch(240);
		Scene.Run(1);
		// While a touch is held the button only slides 0.1 to the side; its script is not added
		// until the touch lifts.
		Assert.Equal(0.1f, single.transform.localPosition.x);
		Assert.Equal("Single", Get<PhoneButtons>("ButtonManager").LastTouchedObject);
		Assert.Null(single.GetComponent("SinglePlayer"));
		Touch();
		Scene.Run(0.5f);
		Assert.Equal(0, single.transform.localPosition.x);
		Assert.Equal("ViewPoint_SinglePlayer", camera.LookAtObj.name);
		Assert.True(cam.transform.position.x < -3);
		// Each deeper menu pushes the ones before it back a further 20 units: main menu to -40,
		// GameType to -20.
		Assert.Equal(-40, mainMenu.transform.localPosition.z);
		Assert.Equal(-20, gameType.transform.localPosition.z);
		float open = GameObject.Find("SingleRaces").transform.localScale.y;
		Assert.InRange(open, 1, 1.1f);
		// The title's height follows the open board's y scale: at scale 1 it sits at 1.83 - 4 =
		// -2.17.
		Assert.Equal(1.83f - open * 4, GameObject.Find("G-Bikes").transform.position.y, 0.001);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void TouchLiftedOffTheButtonPressesNothing()
	{
		// The touch goes down on Demo at x 240, moves to x 440 over the backdrop, and lifts there,
		// so Demo must not be pressed.
		GameObject demo = Button(mainMenu, "Demo", "DemoVersion");
		GameObject backdrop = Child(cam, "Backdrop", typeof(BoxCollider));
		// A 20 by 20 backdrop 8 units ahead, behind the buttons at 5, gives the moved touch
		// something to land on.
		backdrop.transform.localPosition = new Vector3(0, 0, 8);
		backdrop.GetComponent<BoxCollider>().size = new Vector3(20, 20, 1);
		Scene.Run(1);
		Touch(240);
		Scene.Run(1);
		Touch(440);
		Scene.Run(1);
		Touch();
		Scene.Run(2);
		Assert.Null(demo.GetComponent("DemoVersion"));
		Assert.Equal("Backdrop", Get<PhoneButtons>("ButtonManager").LastTouchedObject);
	}

	[Fact]
	public void ATouchReachesNoFartherThanTenUnits()
	{
		// Far is large and straight ahead but 30 units away, so a touch should not record it.
		GameObject far = Child(cam, "Far", typeof(BoxCollider));
		far.transform.localPosition = new Vector3(0, 0, 30);
		far.GetComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		Scene.Run(1);
		Touch(240);
		Scene.Run(1);
		Assert.NotEqual("Far", Get<PhoneButtons>("ButtonManager").LastTouchedObject);
	}

	[Fact]
	public void DemoVersionSaysFullVersionOnlyForTwoSeconds()
	{
		GameObject demo = Press(mainMenu, "Demo", "DemoVersion");
		// The label must still show at 1.9 s and be gone by 2.1 s, with DemoVersion removed.
		Scene.Run(1.9f);
		Assert.Contains("Label: Full version only", GUI.drawn);
		Scene.Run(0.2f);
		Assert.DoesNotContain("Label: Full version only", GUI.drawn);
		Assert.Null(demo.GetComponent("DemoVersion"));
	}

	[Fact]
	public void HideAndFocusLooksAtTheButtonUntilTheCameraTurnsAway()
	{
		// The camera should turn to the button itself, which is hidden, disabled and slid 0.4
		// aside until Back undoes all three.
		GameObject b = Press(mainMenu, "Options", "HideAndFocus");
		ButtonScript bs = b.GetComponent<ButtonScript>();
		Scene.Run(2);
		Assert.Same(b.transform, camera.LookAtObj);
		Assert.False(bs.enabled || b.renderer.enabled);
		Assert.Equal(0.4f, b.transform.localPosition.x, 0.001);

		Input.axes["Back"] = 1;
		Scene.Run(2);
		Assert.True(bs.enabled && b.renderer.enabled);
		Assert.Equal(0, b.transform.localPosition.x);
		Assert.Null(b.GetComponent("HideAndFocus"));
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void ShowMenuGrowsTheButtonBackToItsWidth()
	{
		GameObject b = Button(mainMenu, "Title", "ShowMenu");
		// Starts at width 2; ShowMenu should shrink it to about 0.1 within 2 s and restore width 2
		// a second later.
		b.transform.localScale = new Vector3(2, 1, 1);
		Scene.Run(1);
		Scene.Click(b);
		Scene.Run(2);
		Assert.InRange(b.transform.localScale.x, 0.05f, 0.2f);
		Scene.Run(1f);
		Assert.Equal(2, b.transform.localScale.x);
		Assert.Null(b.GetComponent("ShowMenu"));
	}

	[Fact]
	public void TuningMenuReplacesTheMainMenu()
	{
		Press(mainMenu, "Tuning", "TuningMenu");
		Scene.Run(2);
		// The tuning menu comes in under the camera as TunningMenu, and MainMenu is gone.
		Assert.Same(cam.transform, GameObject.Find("TunningMenu").transform.parent);
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void SettingsFocusOpensTheSettingsBoard()
	{
		Press(mainMenu, "Settings", "SettingsFocus");
		Scene.Run(1f);
		Assert.Equal("ViewPoint_Settings", camera.LookAtObj.name);
		Assert.Equal(-20, mainMenu.transform.localPosition.z);
		Assert.InRange(GameObject.Find("SettingsMenu").transform.localScale.y, 1, 1.1f);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void CreditsPlayTheCameraFlight()
	{
		Press(mainMenu, "Credits", "Credits");
		Scene.Run(2f);
		Assert.Equal(2.5f, cam.transform.localPosition.x, 0.05);
		Assert.Null(GameObject.Find("MainMenu"));
		// CreditsNames opens to full width while the main menu is removed.
		Assert.Equal(1, GameObject.Find("CreditsNames").transform.localScale.x);
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void ExitEndsTheGame()
	{
		Press(mainMenu, "Exit", "Exit");
		int frame = Scene.Frames;
		Scene.Run(10);
		Assert.True(Scene.QuitRequested);
		// After Exit only one more frame runs, however long Run is asked for.
		Assert.Equal(frame + 1, Scene.Frames);
	}

	[Fact]
	public void HeyZapMenuChecksInAndOpensTheMarket()
	{
		Press(mainMenu, "HeyZap", "HeyZapMenu");
		Scene.Run(2);
		Assert.Contains("Button: heyzap_circle", GUI.drawn);
		// GUI coordinates from the top left; the first click checks in without opening a page, the
		// second opens the store page without a second check-in.
		GUI.click = new Vector2(50, 270);
		Scene.Run(1);
		Assert.Single(HeyzapLib.checkins);
		Assert.DoesNotContain(Debug.Logged, l => l.StartsWith("OpenURL"));
		GUI.click = new Vector2(130, 270);
		Scene.Run(1);
		Assert.Single(HeyzapLib.checkins);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.TelteRex.GBikes", Debug.Logged);
	}
}

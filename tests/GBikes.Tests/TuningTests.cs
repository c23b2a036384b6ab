/*
 * Tests the bike tuning menu. Tuning() builds the main camera with its viewpoints, the TunningMenu
 * with cost and credits texts and five stat bars, and a Bike of 24 tagged parts with plastic and
 * metal materials. Each test calls Tuning first, adds ButtonScript buttons whose BScript names a
 * script, then clicks them or attaches the script directly and runs the scene. The assertions then
 * check gv levels and credits, the displayed texts, the bar scales, which parts render, part
 * slides and the camera's look target.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TuningTests : Host
{
	GlobalVariables gv;
	GameObject menu;
	static readonly string[] PartNames = { "Body", "Jet1", "Jet2", "Jet3", "Jet4", "Glass1", "Glass2", "Glass3", "Glass4",
		"Cooling1", "Cooling2", "Cooling3", "Neb1", "Neb2", "Tail1", "Tail2", "PowerCell1", "PowerCell2", "PowerCell3",
		"UpWings", "UpWings2", "Wings1", "Wings2", "Stabilizer1" };

	/// The main menu's camera and GlobalGameVariables, with the tuning menu and the bike as the scene holds them.
	void Tuning()
	{
		gv = Globals();
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(MainCamera));
		cam.tag = "MainCamera";
		foreach (string v in new[] { "Main", "Engine", "Cooling", "Neb", "PWR", "Glass", "Tail", "Wings" }) Make("ViewPoint_" + v);
		cam.GetComponent<MainCamera>().LookAtObj = GameObject.Find("ViewPoint_Main").transform;
		menu = Make("TunningMenu");
		Child(menu, "Cost_Show", typeof(TextMesh));
		Child(menu, "Credits_Show", typeof(TextMesh));
		foreach (string bar in new[] { "TOPSpeed", "Acceleration", "Handling", "Penetreability", "Energy" }) Child(menu, bar);
		GameObject bike = Make("Bike");
		foreach (string name in PartNames)
		{
			GameObject part = Child(bike, name, typeof(MeshRenderer));
			part.tag = "BikeParts";
			// Index 0 is the plastic slot and index 1 the metal slot; the colour test expects only
			// slot 0 to be recoloured.
			part.renderer.sharedMaterials = new[] { new Material { name = "BikeComplete-Plast" }, new Material { name = "BikeComplete-Metal" } };
			if (name.StartsWith("Jet")) part.AddComponent(typeof(ad));
			if (name.StartsWith("Glass")) part.AddComponent(typeof(ae));
		}
		Scene.Prefab("ArrowFocus");
	}
	/// <summary>
	/// Buttons are children of the tuning menu, with the renderer and collider a click needs, and
	/// BScript naming the script the click is expected to act on.
	/// </summary>
	GameObject Button(string name, string script)
	{
		GameObject b = Child(menu, name, typeof(MeshRenderer), typeof(BoxCollider), typeof(ButtonScript));
		b.GetComponent<ButtonScript>().BScript = script;
		return b;
	}
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static float Bar(string name) { return GameObject.Find(name).transform.localScale.x; }
	static GameObject Part(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Lists by name every BikeParts-tagged object whose renderer is enabled, joined with spaces,
	/// so one string compares the whole visible bike.
	/// </summary>
	static string Shown() { return string.Join(" ", GameObject.FindGameObjectsWithTag("BikeParts").Where(p => p.renderer.enabled).Select(p => p.name)); }
	/// <summary>
	/// Reads a GlobalVariables int field by name, so theory rows can pick the level to check.
	/// </summary>
	int Level(string field) { return (int)typeof(GlobalVariables).GetField(field).GetValue(gv); }
	Vector3 LookAt() { return Camera.main.GetComponent<MainCamera>().LookAtObj.position; }

	[Fact]
	public void EngineUpgradeShowsItsCostBlinksTheBarsAndIsBought()
	{
		Tuning();
		gv.Credits = 5000;
		GameObject engine = Button("Engine", "Engine1"), buy = Button("Buy", "Upgrade");
		Scene.Run(1);
		Scene.Click(engine);
		Scene.Run(2);
		Assert.Same(GameObject.Find("ViewPoint_Engine").transform, Camera.main.GetComponent<MainCamera>().LookAtObj);
		Assert.Equal("2965", Text("Cost_Show"));
		Assert.Equal("5000", Text("Credits_Show"));
		Assert.Equal(Color.green, engine.renderer.material.color);
		// Two runs after the click the bars show the upgraded engine; 25 runs later they are back
		// at the current one, which is the blink the test name refers to.
		Assert.Equal(1.15f, Bar("TOPSpeed"), 4);          // upgraded engine
		Assert.Equal(1.0675f, Bar("Acceleration"), 4);
		Scene.Run(25);
		Assert.Equal(1f, Bar("TOPSpeed"), 4);             // the engine now
		Assert.Equal(1f, Bar("Acceleration"), 4);

		Scene.Click(buy);
		Scene.Run(60);
		Assert.Equal(1, gv.JetType);
		// The purchase spends exactly the displayed cost: 5000 - 2965 = 2035.
		Assert.Equal(2035, gv.Credits);
		Assert.Equal(0, gv.Cost);
		Assert.Equal("0", Text("Cost_Show"));
		Assert.Equal("2035", Text("Credits_Show"));
		Assert.Null(engine.GetComponent("Engine1"));       // blinking over, bars at the bought engine
		Assert.Equal(Color.white, engine.renderer.material.color);
		Assert.Equal(1.15f, Bar("TOPSpeed"), 4);
		// With JetType 1 the visible jet is Jet2, and with JetType 2 in the later test it is Jet3,
		// so the shown jet is numbered one above the level.
		Assert.Equal("Body Jet2 Glass1 Tail2 PowerCell1", Shown());
		Assert.Empty(Scene.Errors);
	}

	/// The cost rule of each upgrade script (next part's cost from the levels now; nothing at the top level),
	/// and Upgrade on it: too few credits buy nothing, the cost itself buys the next part; a cost of 0 buys nothing.
	[Theory]
	[InlineData("Engine1", "JetType=0", "JetType", 2965)]
	[InlineData("Engine1", "JetType=2", "JetType", 3895)]
	[InlineData("Engine1", "JetType=3", "JetType", 0)]
	[InlineData("Cooling1", "CoolingType=0", "CoolingType", 835)]
	[InlineData("Cooling1", "CoolingType=3", "CoolingType", 0)]
	[InlineData("Neb1", "NebType=1", "NebType", 620)]
	[InlineData("Neb1", "NebType=2", "NebType", 0)]
	[InlineData("PwrCell1", "PowerCellType=0", "PowerCellType", 515)]
	[InlineData("PwrCell1", "PowerCellType=2", "PowerCellType", 0)]
	[InlineData("Shield1", "GlassType=2", "GlassType", 1735)]
	[InlineData("Shield1", "GlassType=3", "GlassType", 0)]
	[InlineData("Tail1", "TailType=0", "TailType", 1115)]
	[InlineData("Tail1", "TailType=1", "StabilizerType", 515)]
	[InlineData("Wings1", "UpWingsType=1", "UpWingsType", 430)]
	[InlineData("Wings1", "UpWingsType=2,WingsType=1", "WingsType", 400)]
	[InlineData("Wings1", "UpWingsType=2,WingsType=2", "WingsType", 0)]
	public void UpgradeCostPerPartAndLevel(string script, string levels, string raised, int cost)
	{
		Tuning();
		// Splits rows such as "UpWingsType=2,WingsType=1" into name/value pairs and writes each
		// into gv before the scripts run.
		foreach (string[] kv in levels.Split(',').Select(s => s.Split('=')))
			typeof(GlobalVariables).GetField(kv[0]).SetValue(gv, int.Parse(kv[1]));
		// Credits start one short of the cost (2965 gives 2964), so the first Upgrade must buy
		// nothing. A cost of 0 gets 9999 credits instead, showing that a maxed part stays unbought
		// even with plenty to spend.
		int level = Level(raised), credits = cost == 0 ? 9999 : cost - 1;
		gv.Credits = credits;
		GameObject button = Button(script, script);
		button.AddComponent(script);
		Scene.Run(2);
		Assert.Equal("" + cost, Text("Cost_Show"));

		button.AddComponent("Upgrade");
		Scene.Run(2);
		Assert.Equal(level, Level(raised));
		Assert.Equal(credits, gv.Credits);
		if (cost > 0)
		{
			// Exactly the cost must be enough, and it must leave zero credits.
			gv.Credits = cost;
			button.AddComponent("Upgrade");
			Scene.Run(2);
			Assert.Equal(level + 1, Level(raised));
			Assert.Equal(0, gv.Credits);
		}
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void StabilizerUpgradeBlinksTheAccelerationBarBetweenUpgradedAndFitted()
	{
		Tuning();
		// Tail at level 1 makes the Tail1 row raise StabilizerType, so this press previews the
		// stabilizer.
		gv.TailType = 1;
		GameObject tail = Button("Tail", "Tail1");
		Scene.Run(1);
		Scene.Click(tail);
		Scene.Run(2);
		Assert.Equal(1.25f, Bar("Acceleration"), 4);    // tail and the upgraded stabilizer
		Scene.Run(25);
		Assert.Equal(1.125f, Bar("Acceleration"), 4);   // tail and the stabilizer fitted now
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void ShowBikeSlidesTheJetAndGlassPartsOutAndRemovesItself()
	{
		Tuning();
		GameObject show = Button("Show", "ShowBike");
		Scene.Run(1);
		Scene.Click(show);
		// 51 runs are enough for the ad parts to finish their 50 steps and for the ShowBike
		// component to go.
		Scene.Run(51);
		Assert.Equal(-1.25f, Part("Jet2").transform.localPosition.x, 4);   // ad: 50 steps out
		Assert.Equal(0.375f, Part("Glass3").transform.localPosition.y, 4); // ae: 15 steps up
		Assert.Null(show.GetComponent("ShowBike"));
		Assert.Empty(Scene.Errors);
	}

	[Fact]
	public void FittedPartsColourAndPanelsShowOnTheBike()
	{
		Tuning();
		gv.Credits = 1234;
		// The text is checked straight after Make, before any Scene.Run, so ShowCredits must write
		// the credits as soon as it is added.
		Assert.Equal("1234", Make("CreditsText", typeof(TextMesh), typeof(ShowCredits)).GetComponent<TextMesh>().text);
		GameObject eng3 = Button("Engine3", "Engine3"), shd4 = Button("Shield4", "Shield4"), wng2 = Button("Wings2", "Wings2"), green = Button("Green", "GreenColor");
		eng3.transform.localPosition = new Vector3(1, 2, 3);
		Scene.Run(1);
		Scene.Click(eng3);
		Scene.Run(51);
		Assert.Equal(2, gv.JetType);
		Assert.Equal("Body Jet3 Glass1 Tail2 PowerCell1", Shown());
		GameObject arrow = GameObject.Find("Foc_Eng");
		// The focus arrow is expected at the pressed button's world position and parented to the
		// menu.
		Assert.Equal(eng3.transform.position, arrow.transform.position);
		Assert.Same(menu.transform, arrow.transform.parent);
		Assert.Equal(-1.25f, Part("Jet1").transform.localPosition.x, 4);   // ad: engine slid out on ShowEngine

		Scene.Click(shd4);
		Scene.Run(16);
		Assert.Equal(3, gv.GlassType);
		Assert.Equal(0.375f, Part("Glass4").transform.localPosition.y, 4); // ae: glass slid up on ShowGlass
		Assert.Equal(GameObject.Find("ViewPoint_Glass").transform.position, LookAt());

		// Both buttons are pressed before a single run, and both effects must still land during
		// the following 60 runs.
		Scene.Click(wng2);
		Scene.Click(green);
		Scene.Run(60);
		// Wings2 is expected to set UpWingsType to 2 and leave WingsType at 0.
		Assert.Equal(new[] { 2, 0 }, new[] { gv.UpWingsType, gv.WingsType });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { gv.ColorRed, gv.ColorGreen, gv.ColorBlue });
		Assert.Equal("Body Jet3 Glass4 Tail2 PowerCell1 UpWings2", Shown());
		// Green recolours the plastic slot of every part, hidden ones included, while the metal
		// slot stays white.
		Assert.All(PartNames, n => Assert.Equal(Color.green, Part(n).renderer.materials[0].color));
		Assert.Equal(Color.white, Part("Jet3").renderer.materials[1].color);
		Assert.Equal(0f, Part("Jet1").transform.localPosition.x, 4);       // both slid back on HideEngine / HideGlass
		Assert.Equal(0f, Part("Glass4").transform.localPosition.y, 4);

		// InfoTuning draws its label on the first run, and a click on its ok button removes the
		// component so that the button is no longer drawn.
		GameObject info = Make("Info", typeof(InfoTuning));
		Scene.Run(1);
		Assert.Contains("Label: Top Speed - become faster", GUI.drawn);
		GUI.click = new Vector2(240, 280);                                // the ok button
		Scene.Run(2);
		Assert.Null(info.GetComponent("InfoTuning"));
		Assert.DoesNotContain("Button: ok", GUI.drawn);
		Assert.Empty(Scene.Errors);
	}
}

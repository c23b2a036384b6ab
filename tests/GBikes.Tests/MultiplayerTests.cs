using System.Linq;
using UnityEngine;
using Xunit;

public class MultiplayerTests : Host
{
	static GameObject Button(GameObject parent, string name, string script)
	{
		GameObject b = Child(parent, name, typeof(BoxCollider), typeof(ButtonScript));
		((ButtonScript)b.GetComponent("ButtonScript")).BScript = script;
		return b;
	}
	static int Under(GameObject cam, string name) { return cam.transform.Cast<Transform>().Count(t => t.name == name); }

	[Fact]
	public void MultiplayerMenusOpenAndTrackSettingsAreStored()
	{
		GlobalVariables gv = Globals();
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(MainCamera));
		cam.tag = "MainCamera";
		((MainCamera)cam.GetComponent("MainCamera")).LookAtObj = Make("ViewPoint_Main").transform;
		Make("ViewPoint_MP").transform.position = new Vector3(10, 0, 0);
		GameObject mainMenu = Child(cam, "MainMenu");
		Scene.Prefab("MultiplayerMenu");
		Scene.Prefab("TrackSettings").AddComponent(typeof(TrackSettings));
		GameObject mp = Button(mainMenu, "Multiplayer", "NetworkGUI");
		Scene.Run(2);

		Scene.Click(mp);
		Scene.Run(40);
		Assert.Equal(-20, mainMenu.transform.localPosition.z);
		Assert.Null(GameObject.Find("MultiplayerMenu"));
		Scene.Run(80);
		Assert.Equal(cam.transform, GameObject.Find("MultiplayerMenu").transform.parent);
		Assert.Null(mp.GetComponent("NetworkGUI"));

		GameObject track = Button(Child(cam, "TrackMenu"), "CityNet", "TrackSelect");
		Scene.Run(1);
		Scene.Click(track);
		Scene.Run(2);
		Assert.Equal("CityNet", gv.Track);
		Assert.Null(GameObject.Find("TrackMenu"));
		Assert.Contains("Label: Track Settings", GUI.drawn);

		foreach (Vector2 at in new[] { new Vector2(350, 80), new Vector2(350, 160), new Vector2(100, 240) })
		{
			GUI.click = at;
			Scene.Run(2);
		}
		Assert.True(gv.Reversed);
		Assert.False(gv.Outside);
		Assert.True(gv.HardCoreMode);
		Assert.Null(GameObject.Find("TrackSettings"));
		Assert.Equal(2, Under(cam, "MultiplayerMenu"));
		Assert.Empty(Scene.Errors);
	}
}

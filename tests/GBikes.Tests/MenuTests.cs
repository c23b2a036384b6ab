/*
 * SplashScreen should still draw its Unchained texture at 3.5 s, then by 4.5 s load MainMenuLevel,
 * running the registered builder, and be gone.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	[Fact]
	public void SplashFadesAndLoadsTheMainMenu()
	{
		bool menuBuilt = false;
		Scene.RegisterLevel("MainMenuLevel", () => menuBuilt = true);
		Make("Splash", typeof(SplashScreen));

		Scene.Run(3.5f);
		Assert.Contains("Texture: Unchained", GUI.drawn);
		Assert.False(menuBuilt);

		Scene.Run(1f);
		Assert.True(menuBuilt);
		Assert.Equal("MainMenuLevel", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Splash"));
		Assert.Empty(Scene.Errors);
	}
}

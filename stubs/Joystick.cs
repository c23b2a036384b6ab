// Stand-in for Unity's mobile standard-asset Joystick, written from its callers here:
// tapCount is how many of the screen's touches are on its GUITexture now.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public int tapCount;

	void Update()
	{
		GUITexture gui = (GUITexture)GetComponent(typeof(GUITexture));
		tapCount = 0;
		if (gui && gui.enabled)
			foreach (Touch touch in Input.touches)
				if (gui.HitTest(touch.position)) tapCount++;
	}
}

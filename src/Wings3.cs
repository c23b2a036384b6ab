/*
 * Selects upper wings type 2 with wings type 1. It aims the main camera at the wings view, stores
 * both types and adds UpdateBike to redraw the bike. It then swaps in a fresh Foc_Wng arrow beside
 * this object and asks all bike parts to hide glass and engine.
 */
using UnityEngine;

[System.Serializable]
public class Wings3 : MonoBehaviour
{
	private GlobalVariables GlobalVariables;
	public MainCamera MainCamera;

	public void Start()
	{
		MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Wings").transform;
		this.GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GlobalVariables.UpWingsType = 2;
		this.GlobalVariables.WingsType = 1;
		gameObject.AddComponent("UpdateBike");
		// Any earlier marker is destroyed first, so each selection leaves a single new arrow under
		// this object's parent.
		GameObject Foc = GameObject.Find("Foc_Wng");
		if(Foc)
		{
			Destroy(Foc);
		}
		GameObject FOC = Instantiate(Resources.Load("ArrowFocus")) as GameObject;
		FOC.name = "Foc_Wng";
		FOC.transform.position = transform.position;
		FOC.transform.rotation = transform.rotation;
		// The arrow copy takes this object's pose, then turns 90 degrees about its own up axis.
		FOC.transform.Rotate(Vector3.up * 90, Space.Self);
		FOC.transform.parent = transform.parent;
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		foreach (GameObject go in Parts)
		{
			go.SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
		}
	}
}

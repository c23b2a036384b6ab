/*
 * Selects jet level 1 when this component starts. It points the main camera at the engine view,
 * sets JetType to 1, adds UpdateBike, and moves the Foc_Eng arrow marker to this object. It then
 * tells every BikeParts object to show the engine and hide the glass, and removes itself.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Engine2 : MonoBehaviour
{
	private GlobalVariables GlobalVariables;

	public MainCamera MainCamera;

	public virtual void Start()
	{
		MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Engine").transform;
		GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Engine1's preview runs while JetTypeUpgrade differs from JetType, so setting JetType to
		// the proposed level ends it.
		GlobalVariables.JetType = 1;
		gameObject.AddComponent("UpdateBike");
		GameObject OldFocus = GameObject.Find("Foc_Eng");
		if (OldFocus)
		{
			UnityEngine.Object.Destroy(OldFocus);
		}
		GameObject Focus = UnityEngine.Object.Instantiate(Resources.Load("ArrowFocus")) as GameObject;
		Focus.name = "Foc_Eng";
		Focus.transform.position = transform.position;
		Focus.transform.rotation = transform.rotation;
		// The marker copies this object's pose, then turns 90 degrees about its own up axis.
		Focus.transform.Rotate(Vector3.up * 90, Space.Self);
		Focus.transform.parent = transform.parent;
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		for (int i = 0; i < Parts.Length; i++)
		{
			Parts[i].SendMessage("ShowEngine", SendMessageOptions.DontRequireReceiver);
			Parts[i].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
		}
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Main()
	{
	}
}

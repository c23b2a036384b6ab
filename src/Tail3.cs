/*
 * Installs tail type 1 with stabilizer type 1 at once, with no cost, when this component starts.
 * It aims the camera at the tail viewpoint, adds UpdateBike, replaces any "Foc_Tai" arrow with a
 * fresh ArrowFocus prefab at this part, and hides glass and engine on BikeParts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class Tail3 : MonoBehaviour {
	private GlobalVariables GlobalVariables; 
	
	public MainCamera MainCamera;
	
	public void Start () {
		MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Tail").transform;
		
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		
		GlobalVariables.TailType = 1;
		GlobalVariables.StabilizerType = 1;
		gameObject.AddComponent("UpdateBike");
		
		GameObject Focus_Arrow = GameObject.Find("Foc_Tai");
		if(Focus_Arrow) 
			Destroy(Focus_Arrow);
		
		// Resources.Load needs an ArrowFocus asset under a Resources folder; the copy is named
		// "Foc_Tai" so the next tail component can find and remove it.
		GameObject NewObj = Instantiate(Resources.Load("ArrowFocus")) as GameObject;
		NewObj.name = "Foc_Tai";
		NewObj.transform.position = transform.position;
		NewObj.transform.rotation = transform.rotation;
		NewObj.transform.Rotate(Vector3.up * 90, Space.Self);
		NewObj.transform.parent = transform.parent;
		
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		var i = 0; 
		while(i < Parts.Length) {
			Parts[i].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
			Parts[i].SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
			i++;
		}
		
	}
	
	public void Main () {
	}
}

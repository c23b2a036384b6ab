/*
 * Selects cooling level 1. It aims the camera at the cooling view point and sets CoolingType to 1,
 * which ends Cooling1's preview loop when 1 is the offered level. It then adds UpdateBike and
 * replaces the Foc_Col arrow with a fresh one.
 */
using UnityEngine;

[System.Serializable]
public class Cooling2 : MonoBehaviour {
	
	private GlobalVariables GlobalVariables;
	public MainCamera MainCamera;
	
	public virtual void Start (){
		MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Cooling").transform;
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		GlobalVariables.CoolingType=1;
		gameObject.AddComponent("UpdateBike");
		// The old arrow is found before the new one takes the same name, so only the old one is
		// destroyed.
		var Focus = GameObject.Find("Foc_Col");
		if(Focus) Destroy(Focus);
		var Focus2 = Instantiate(Resources.Load("ArrowFocus")) as GameObject;   
		Focus2.name = "Foc_Col";
		Focus2.transform.position = transform.position;
		Focus2.transform.rotation = transform.rotation;
		Focus2.transform.Rotate(Vector3.up * 90, Space.Self);
		Focus2.transform.parent = transform.parent;
		var Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		
		for(var i = 0;i < Parts.Length;i++){
			Parts[i].SendMessage("HideGlass",null,SendMessageOptions.DontRequireReceiver);
			Parts[i].SendMessage("HideEngine",null,SendMessageOptions.DontRequireReceiver);
		}	
	
	}
}

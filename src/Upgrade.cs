/*
 * Buys the staged upgrade when this component starts. It copies each staged type in
 * GlobalVariables into the current type, subtracts Cost from Credits, clears Cost, refreshes both
 * price displays, adds UpdateBike and removes itself. When the purchase is refused nothing changes
 * and the component stays.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class Upgrade : MonoBehaviour {
	
	private GlobalVariables GlobalVariables; 
	
	public void Start () {
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Cost 0 means nothing is staged. Example: Credits 1200 and Cost 1115 pass and leave 85
		// credits; Credits 1000 fails, and since Start runs once, no later retry happens here.
		if (GlobalVariables.Credits >= GlobalVariables.Cost && GlobalVariables.Cost != 0) {
			GlobalVariables.JetType = GlobalVariables.JetTypeUpgrade;
			GlobalVariables.CoolingType = GlobalVariables.CoolingTypeUpgrade;
			GlobalVariables.NebType = GlobalVariables.NebTypeUpgrade;
			GlobalVariables.PowerCellType = GlobalVariables.PowerCellTypeUpgrade;
			GlobalVariables.TailType = GlobalVariables.TailTypeUpgrade;
			GlobalVariables.UpWingsType = GlobalVariables.UpWingsTypeUpgrade;
			GlobalVariables.WingsType = GlobalVariables.WingsTypeUpgrade;
			GlobalVariables.StabilizerType = GlobalVariables.StabilizerTypeUpgrade;
			GlobalVariables.GlassType = GlobalVariables.GlassTypeUpgrade;
			
			GlobalVariables.Credits = GlobalVariables.Credits - GlobalVariables.Cost;
			GlobalVariables.Cost = 0;
			TextMesh CS = (TextMesh) GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
			TextMesh CreS = (TextMesh) GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
			
			CS.text = ""+ GlobalVariables.Cost;
			CreS.text = ""+ GlobalVariables.Credits;
			
			// Matching current and staged types also ends a preview loop such as the one in Tail1
			// or Wings1.
			gameObject.AddComponent("UpdateBike");
			Destroy(this);
		}
	}
	
	public void Main () {
	}
}

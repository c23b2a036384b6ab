/*
 * Runs the cooling-upgrade preview as a coroutine. It copies every current part type into its
 * Upgrade field, raises only the cooling level by one and shows the price. It then flashes the
 * five stat bars between upgraded and current values every 25 frames. This continues until
 * CoolingType comes to equal CoolingTypeUpgrade, as the Cooling2–4 components here can cause. The
 * bars then settle on the upgraded values, UpdateBike is added and this component removes itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cooling1 : MonoBehaviour {

	private GlobalVariables GlobalVariables;
	public MainCamera MainCamera;
 	public float TopSpeedMod;
	public float AccSpeedMod;
	public float Penetreability;
	public float Steering;
	public float Energy;
	
	public virtual IEnumerator Start (){

		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");		
		MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Cooling").transform;
		renderer.material.color = Color.green;
		// Copying each current type into its Upgrade field makes the upgraded formulas differ from
		// the current ones only in the cooling term.
		GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
		GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
		GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
		GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
		GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
		GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
		GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
		GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
		GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;
		var CS = (TextMesh) GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");

		GlobalVariables.Cost = 0;

		// Level 3 gets no offer: Cost stays 0 and CoolingTypeUpgrade already equals CoolingType,
		// so the loop below is skipped. Example: level 1 gives CoolingTypeUpgrade 2 and Cost 500 +
		// 2*335 = 1170.
		if(GlobalVariables.CoolingType < 3){
			GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
			GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingTypeUpgrade + 1;
			GlobalVariables.Cost = 500 + (GlobalVariables.CoolingTypeUpgrade*335);
			var CreS = (TextMesh) GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
			CreS.text = string.Empty + GlobalVariables.Credits;
		}
		
		CS.text = string.Empty + GlobalVariables.Cost;
		
		var Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		
		for(var i = 0;i < Parts.Length;i++){
			Parts[i].SendMessage("HideGlass",null,SendMessageOptions.DontRequireReceiver);
			Parts[i].SendMessage("HideEngine",null,SendMessageOptions.DontRequireReceiver);
		}	
		
		// Each pass lasts 50 frames: 25 showing upgraded stats, then 25 showing current stats.
		while (GlobalVariables.CoolingTypeUpgrade != GlobalVariables.CoolingType){

			// Bars are scaled to 1 plus the modifier; JetTypeUpgrade 1 and CoolingTypeUpgrade 2
			// give TopSpeedMod 0.15 + 0.2 = 0.35, so the TOPSpeed bar's x-scale is 1.35.
			TopSpeedMod = ((GlobalVariables.JetTypeUpgrade*0.15f)+(GlobalVariables.CoolingTypeUpgrade*0.1f));
			AccSpeedMod = ((GlobalVariables.JetTypeUpgrade*0.0675f)+(GlobalVariables.TailTypeUpgrade*0.125f)+(GlobalVariables.StabilizerTypeUpgrade*0.125f));
			Penetreability = ((GlobalVariables.GlassTypeUpgrade*0.175f)+(GlobalVariables.NebTypeUpgrade*0.1f));
			Steering = ((GlobalVariables.WingsTypeUpgrade*0.1f)+(GlobalVariables.UpWingsTypeUpgrade*0.1f));
			Energy = (GlobalVariables.PowerCellTypeUpgrade);
			SetScaleX("TOPSpeed", 1+TopSpeedMod);
			SetScaleX("Acceleration", 1+AccSpeedMod);
			SetScaleX("Handling", 1+Steering);
			SetScaleX("Penetreability", 1+Penetreability);
			SetScaleX("Energy", 1+Energy);			
			
			for(var i = 0;i < 25;i++){
				// Tested every frame, so the green tint clears as soon as the levels match, though
				// the loop condition waits for the full 50 frames.
				if(GlobalVariables.CoolingTypeUpgrade == GlobalVariables.CoolingType) renderer.material.color = Color.white;	
				yield return null;			
			}
			
			TopSpeedMod = ((GlobalVariables.JetType*0.15f)+(GlobalVariables.CoolingType*0.1f));
			AccSpeedMod = ((GlobalVariables.JetType*0.0675f)+(GlobalVariables.TailType*0.125f)+(GlobalVariables.StabilizerTypeUpgrade*0.125f));
			Penetreability = ((GlobalVariables.GlassType*0.175f)+(GlobalVariables.NebType*0.1f));
			Steering = ((GlobalVariables.WingsType*0.1f)+(GlobalVariables.UpWingsType*0.1f));
			Energy = (GlobalVariables.PowerCellType);
			SetScaleX("TOPSpeed", 1+TopSpeedMod);
			SetScaleX("Acceleration", 1+AccSpeedMod);
			SetScaleX("Handling", 1+Steering);
			SetScaleX("Penetreability", 1+Penetreability);
			SetScaleX("Energy", 1+Energy);	
			
			for(var i2 = 0;i2 < 25;i2++){
				if(GlobalVariables.CoolingTypeUpgrade == GlobalVariables.CoolingType) renderer.material.color = Color.white;	
				yield return null;			
			}
			
		}
		
	TopSpeedMod = ((GlobalVariables.JetTypeUpgrade*0.15f)+(GlobalVariables.CoolingTypeUpgrade*0.1f));
	AccSpeedMod = ((GlobalVariables.JetTypeUpgrade*0.0675f)+(GlobalVariables.TailTypeUpgrade*0.125f)+(GlobalVariables.StabilizerTypeUpgrade*0.125f));
	Penetreability = ((GlobalVariables.GlassTypeUpgrade*0.175f)+(GlobalVariables.NebTypeUpgrade*0.1f));
	Steering = ((GlobalVariables.WingsTypeUpgrade*0.1f)+(GlobalVariables.UpWingsTypeUpgrade*0.1f));
	Energy = (GlobalVariables.PowerCellTypeUpgrade);
	SetScaleX("TOPSpeed", 1+TopSpeedMod);
	SetScaleX("Acceleration", 1+AccSpeedMod);
	SetScaleX("Handling", 1+Steering);
	SetScaleX("Penetreability", 1+Penetreability);
	SetScaleX("Energy", 1+Energy);		
	gameObject.AddComponent("UpdateBike");
	renderer.material.color = Color.white;
	Destroy(this);
	
	}

	/// <summary>
	/// Vector3 is a struct, so localScale is changed on a copy and written back; an unknown name
	/// makes Find return null and the access throws.
	/// </summary>
	private void SetScaleX (string objectName, float value){
		var scale = GameObject.Find(objectName).transform.localScale;
		scale.x = value;
		GameObject.Find(objectName).transform.localScale = scale;
	}
}

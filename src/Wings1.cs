/*
 * Stages the next wing upgrade, shows its price, and previews it on the stat bars before handing
 * off to UpdateBike. Start, run as a coroutine, resets each staged type in GlobalVariables to the
 * current one, then steps UpWings until it reaches 2 and after that Wings. It alternates staged
 * and current stats in 25-frame phases until the current wing types equal the staged ones, as
 * after Upgrade copies them back. It then shows staged stats, adds UpdateBike and removes itself.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable()]
public class Wings1 : MonoBehaviour {
	/// <summary>
	/// Shared game state holding part types, staged types, Cost and Credits.
	/// </summary>
	private GlobalVariables GlobalVariables; 
	
	public MainCamera MainCamera;
	
	public float TopSpeedMod;
	public float AccSpeedMod;
	public float Penetreability;
	public float Steering;
	public float Energy;
	
	public IEnumerator Start () {
		MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Wings").transform;
		
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		renderer.material.color = Color.green;
		
		// All staged fields must match current ones before the bump, or leftovers from earlier
		// staging would appear in the preview and be bought.
		GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
		GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
		GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
		GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
		GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
		GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
		GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
		GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
		GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;	
		
		TextMesh CS = (TextMesh) GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
		// With WingsType at 2 or more nothing is staged, Cost stays 0, and the preview loop is
		// skipped.
		GlobalVariables.Cost = 0;
		if (GlobalVariables.WingsType < 2) {
			if (GlobalVariables.UpWingsType < 2) {
				GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsTypeUpgrade + 1;
				// Example: UpWingsType 0 stages 1 at 200 + 1 * 115 = 315; UpWingsType 1 stages 2
				// at 430.
				GlobalVariables.Cost = 200 + GlobalVariables.UpWingsTypeUpgrade * 115;
			} else {
				GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsTypeUpgrade + 1;
				// Example: once UpWings is at 2, WingsType 0 stages 1 at 200 + 1 * 100 = 300.
				GlobalVariables.Cost = 200 + GlobalVariables.WingsTypeUpgrade * 100;
			}
			
	
			TextMesh CreS = (TextMesh) GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
			CreS.text = ""+ GlobalVariables.Credits;
		}
		
		CS.text = ""+ GlobalVariables.Cost;	
		
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		var i = 0; 
		while(i < Parts.Length) { Parts[i].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver); 
			// Parts lacking these handlers ignore the message because of DontRequireReceiver.
			Parts[i].SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
		i++;}
		
		// One pass blinks the bars: 25 frames of staged stats, then 25 of current; the exit test
		// runs only between passes.
		while (!(GlobalVariables.UpWingsTypeUpgrade == GlobalVariables.UpWingsType && GlobalVariables.WingsTypeUpgrade == GlobalVariables.WingsType)) {
		
		TopSpeedMod = (GlobalVariables.JetTypeUpgrade * 0.15f) + (GlobalVariables.CoolingTypeUpgrade * 0.1f);  
		AccSpeedMod =  (GlobalVariables.JetTypeUpgrade * 0.0675f) +  (GlobalVariables.TailTypeUpgrade * 0.125f) + (GlobalVariables.StabilizerTypeUpgrade * 0.125f); 
		Penetreability = (GlobalVariables.GlassTypeUpgrade * 0.175f) + (GlobalVariables.NebTypeUpgrade * 0.1f);
		// Example: staged UpWings 1 and Wings 0 give Steering 0.1, so the Handling bar's X scale
		// is 1.1.
		Steering = (GlobalVariables.WingsTypeUpgrade * 0.1f) + (GlobalVariables.UpWingsTypeUpgrade * 0.1f);
		Energy = GlobalVariables.PowerCellTypeUpgrade;
		
		SetScaleX("TOPSpeed", 1 + TopSpeedMod);
		SetScaleX("Acceleration", 1 + AccSpeedMod);
		SetScaleX("Handling", 1 + Steering);
		SetScaleX("Penetreability", 1 + Penetreability);
		SetScaleX("Energy", 1 + Energy);
			var i2= 0;
	        while (i2 < 25) {
	        	// The part turns white as soon as both wing types match, even mid-pass; each yield
	        	// waits one frame.
	        	if (GlobalVariables.UpWingsTypeUpgrade == GlobalVariables.UpWingsType && GlobalVariables.WingsTypeUpgrade == GlobalVariables.WingsType)
	            renderer.material.color = Color.white;
	           	yield return null;
	        	i2++;
			}
			
			TopSpeedMod = (GlobalVariables.JetType * 0.15f) + (GlobalVariables.CoolingType * 0.1f);  
			AccSpeedMod =  (GlobalVariables.JetType * 0.0675f) +  (GlobalVariables.TailType * 0.125f) + (GlobalVariables.StabilizerTypeUpgrade * 0.125f); 
			Penetreability = (GlobalVariables.GlassType * 0.175f) + (GlobalVariables.NebType * 0.1f);
			Steering = (GlobalVariables.WingsType * 0.1f) + (GlobalVariables.UpWingsType * 0.1f);
			Energy = GlobalVariables.PowerCellType;
			
			SetScaleX("TOPSpeed", 1 + TopSpeedMod);
			SetScaleX("Acceleration", 1 + AccSpeedMod);
			SetScaleX("Handling", 1 + Steering);
			SetScaleX("Penetreability", 1 + Penetreability);
			SetScaleX("Energy", 1 + Energy);
			var i3= 0;
	        while (i3 < 25) {
	        	if (GlobalVariables.UpWingsTypeUpgrade == GlobalVariables.UpWingsType && GlobalVariables.WingsTypeUpgrade == GlobalVariables.WingsType)
	            renderer.material.color = Color.white;
	           	yield return null;
	        	i3++;
			}
			
		}
		TopSpeedMod = (GlobalVariables.JetTypeUpgrade * 0.15f) + (GlobalVariables.CoolingTypeUpgrade * 0.1f);  
		AccSpeedMod =  (GlobalVariables.JetTypeUpgrade * 0.0675f) +  (GlobalVariables.TailTypeUpgrade * 0.125f) + (GlobalVariables.StabilizerTypeUpgrade * 0.125f); 
		Penetreability = (GlobalVariables.GlassTypeUpgrade * 0.175f) + (GlobalVariables.NebTypeUpgrade * 0.1f);
		Steering = (GlobalVariables.WingsTypeUpgrade * 0.1f) + (GlobalVariables.UpWingsTypeUpgrade * 0.1f);
		Energy = GlobalVariables.PowerCellTypeUpgrade;
		
		SetScaleX("TOPSpeed", 1 + TopSpeedMod);
		SetScaleX("Acceleration", 1 + AccSpeedMod);
		SetScaleX("Handling", 1 + Steering);
		SetScaleX("Penetreability", 1 + Penetreability);
		SetScaleX("Energy", 1 + Energy);
		
		 // Stats left on screen are the staged ones, which now equal the current ones.
		 gameObject.AddComponent("UpdateBike");
		 renderer.material.color = Color.white;
		 // Destroy(this) removes only this component, leaving the part and its new UpdateBike.
		 Destroy(this);
	}
	
	private static void SetScaleX (string objName, float value) {
		// The scale is a struct copy, so it must be written back after editing; a name that Find
		// cannot resolve returns null and throws here.
		Vector3 scale = GameObject.Find(objName).transform.localScale;
		scale.x = value;
		GameObject.Find(objName).transform.localScale = scale;
	}
	
	public void Main () {
	}
}

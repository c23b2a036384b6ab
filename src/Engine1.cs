/*
 * Runs the engine upgrade preview on the tuning screen as a coroutine. It reads the shared
 * GlobalVariables component, proposes the next jet level with its price, then swaps five stat bars
 * between proposed and current values every 25 frames. The swapping continues until other code,
 * such as Engine2, Engine3 or Engine4 setting JetType, makes JetType equal JetTypeUpgrade. It then
 * settles the bars, adds an UpdateBike component and removes itself. All upgrade state lives on
 * GlobalVariables; the fields here only hold the modifiers computed most recently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Engine1 : MonoBehaviour
{
	/// <summary>
	/// Looked up by name at the start of Start; every later step reads and writes upgrade levels
	/// through it.
	/// </summary>
	private GlobalVariables GlobalVariables;

	public MainCamera MainCamera;

	/// <summary>
	/// Each bar's x scale is 1 plus its modifier, and Energy holds the power cell level itself.
	/// </summary>
	public float TopSpeedMod;

	public float AccSpeedMod;

	public float Penetreability;

	public float Steering;

	public float Energy;

	/// <summary>
	/// Each yield return null waits one frame, so one full blink cycle below takes 50 frames.
	/// </summary>
	public virtual IEnumerator Start()
	{
		GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Green marks the engine while a preview runs; it turns white once the levels match or the
		// method ends.
		renderer.material.color = Color.green;
		// Every current level is copied into its Upgrade slot, so all stats except the jet, raised
		// below, preview as unchanged.
		GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
		GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
		GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
		GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
		GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
		GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
		GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
		GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
		GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;
		MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
		MainCamera.LookAtObj = GameObject.Find("ViewPoint_Engine").transform;
		TextMesh CS = (TextMesh)GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
		// Cost stays 0 when JetType is 3 or more; then no upgrade is proposed, JetTypeUpgrade
		// equals JetType and the blink loop is skipped.
		GlobalVariables.Cost = 0;
		if (GlobalVariables.JetType < 3)
		{
			GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
			GlobalVariables.JetTypeUpgrade++;
			// The price grows with the target level: from JetType 1 the target is 2 and the cost
			// is 2500 + 2 * 465 = 3430.
			GlobalVariables.Cost = 2500 + GlobalVariables.JetTypeUpgrade * 465;
			TextMesh CreS = (TextMesh)GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
			CreS.text = string.Empty + GlobalVariables.Credits;
		}
		CS.text = string.Empty + GlobalVariables.Cost;
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		for (int i = 0; i < Parts.Length; i++)
		{
			// DontRequireReceiver lets parts that lack these handlers ignore the messages without
			// an error.
			Parts[i].SendMessage("ShowEngine", SendMessageOptions.DontRequireReceiver);
			Parts[i].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
		}
		// Nothing in this method changes either value after this point, so the loop ends only when
		// other code updates JetType or JetTypeUpgrade.
		while (GlobalVariables.JetTypeUpgrade != GlobalVariables.JetType)
		{
			// First half of the blink shows the proposed levels: with JetTypeUpgrade 2 and
			// CoolingTypeUpgrade 1, TopSpeedMod is 0.3 + 0.1 = 0.4 and the TOPSpeed bar's x scale
			// becomes 1.4.
			TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
			AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f + GlobalVariables.TailTypeUpgrade * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
			Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
			Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
			Energy = GlobalVariables.PowerCellTypeUpgrade;
			float upgradeTopSpeed = 1 + TopSpeedMod;
			// localScale returns a Vector3 value, so x is changed on the local copy and the whole
			// vector is written back, keeping y and z.
			Vector3 upgradeTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
			upgradeTopSpeedScale.x = upgradeTopSpeed;
			GameObject.Find("TOPSpeed").transform.localScale = upgradeTopSpeedScale;
			float upgradeAcceleration = 1 + AccSpeedMod;
			Vector3 upgradeAccelerationScale = GameObject.Find("Acceleration").transform.localScale;
			upgradeAccelerationScale.x = upgradeAcceleration;
			GameObject.Find("Acceleration").transform.localScale = upgradeAccelerationScale;
			float upgradeHandling = 1 + Steering;
			Vector3 upgradeHandlingScale = GameObject.Find("Handling").transform.localScale;
			upgradeHandlingScale.x = upgradeHandling;
			GameObject.Find("Handling").transform.localScale = upgradeHandlingScale;
			float upgradePenetreability = 1 + Penetreability;
			Vector3 upgradePenetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
			upgradePenetreabilityScale.x = upgradePenetreability;
			GameObject.Find("Penetreability").transform.localScale = upgradePenetreabilityScale;
			float upgradeEnergy = 1 + Energy;
			Vector3 upgradeEnergyScale = GameObject.Find("Energy").transform.localScale;
			upgradeEnergyScale.x = upgradeEnergy;
			GameObject.Find("Energy").transform.localScale = upgradeEnergyScale;
			// This state is held for 25 frames; the check turns the engine white as soon as the
			// levels match, before the loop condition is tested again.
			for (int i2 = 0; i2 < 25; i2++)
			{
				if (GlobalVariables.JetTypeUpgrade == GlobalVariables.JetType)
				{
					renderer.material.color = Color.white;
				}
				yield return null;
			}
			// Second half of the blink: the jet term uses JetType instead of JetTypeUpgrade, so
			// the bars fall back from the proposed values.
			TopSpeedMod = GlobalVariables.JetType * 0.15f + GlobalVariables.CoolingType * 0.1f;
			AccSpeedMod = GlobalVariables.JetType * 0.0675f + GlobalVariables.TailType * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
			Penetreability = GlobalVariables.GlassType * 0.175f + GlobalVariables.NebType * 0.1f;
			Steering = GlobalVariables.WingsType * 0.1f + GlobalVariables.UpWingsType * 0.1f;
			Energy = GlobalVariables.PowerCellType;
			float currentTopSpeed = 1 + TopSpeedMod;
			Vector3 currentTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
			currentTopSpeedScale.x = currentTopSpeed;
			GameObject.Find("TOPSpeed").transform.localScale = currentTopSpeedScale;
			float currentAcceleration = 1 + AccSpeedMod;
			Vector3 currentAccelerationScale = GameObject.Find("Acceleration").transform.localScale;
			currentAccelerationScale.x = currentAcceleration;
			GameObject.Find("Acceleration").transform.localScale = currentAccelerationScale;
			float currentHandling = 1 + Steering;
			Vector3 currentHandlingScale = GameObject.Find("Handling").transform.localScale;
			currentHandlingScale.x = currentHandling;
			GameObject.Find("Handling").transform.localScale = currentHandlingScale;
			float currentPenetreability = 1 + Penetreability;
			Vector3 currentPenetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
			currentPenetreabilityScale.x = currentPenetreability;
			GameObject.Find("Penetreability").transform.localScale = currentPenetreabilityScale;
			float currentEnergy = 1 + Energy;
			Vector3 currentEnergyScale = GameObject.Find("Energy").transform.localScale;
			currentEnergyScale.x = currentEnergy;
			GameObject.Find("Energy").transform.localScale = currentEnergyScale;
			for (int i2 = 0; i2 < 25; i2++)
			{
				if (GlobalVariables.JetTypeUpgrade == GlobalVariables.JetType)
				{
					renderer.material.color = Color.white;
				}
				yield return null;
			}
		}
		// After the loop JetTypeUpgrade equals JetType, so these bars show the bike as it now
		// stands.
		TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
		AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f + GlobalVariables.TailTypeUpgrade * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
		Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
		Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
		Energy = GlobalVariables.PowerCellTypeUpgrade;
		float topSpeed = 1 + TopSpeedMod;
		Vector3 topSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
		topSpeedScale.x = topSpeed;
		GameObject.Find("TOPSpeed").transform.localScale = topSpeedScale;
		float acceleration = 1 + AccSpeedMod;
		Vector3 accelerationScale = GameObject.Find("Acceleration").transform.localScale;
		accelerationScale.x = acceleration;
		GameObject.Find("Acceleration").transform.localScale = accelerationScale;
		float handling = 1 + Steering;
		Vector3 handlingScale = GameObject.Find("Handling").transform.localScale;
		handlingScale.x = handling;
		GameObject.Find("Handling").transform.localScale = handlingScale;
		float penetreability = 1 + Penetreability;
		Vector3 penetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
		penetreabilityScale.x = penetreability;
		GameObject.Find("Penetreability").transform.localScale = penetreabilityScale;
		float energy = 1 + Energy;
		Vector3 energyScale = GameObject.Find("Energy").transform.localScale;
		energyScale.x = energy;
		GameObject.Find("Energy").transform.localScale = energyScale;
		// UpdateBike is added by name at run time.
		gameObject.AddComponent("UpdateBike");
		renderer.material.color = Color.white;
		// Destroying the component ends the coroutine, so this must be the last step.
		UnityEngine.Object.Destroy(this);
	}

	public virtual void Main()
	{
	}
}

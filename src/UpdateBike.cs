/*
 * Applies the chosen bike configuration to the scene once, reading everything from the
 * GlobalVariables component. It scales the stat bars from upgrade levels and shows only the bike
 * parts that match the chosen type indices. It then tints the plastic material with the chosen
 * colour and removes itself. The Wings scripts add this component after writing new type values,
 * which redraws the bike.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UpdateBike : MonoBehaviour
{
	private GlobalVariables GlobalVariables;
	private float TopSpeedMod;
	private float AccSpeedMod;
	private float Penetreability;
	private float Steering;
	private float Energy;

	public IEnumerator Start()
	{
		// Waiting one frame lets other components finish their Start, including ones that write
		// GlobalVariables, before any value is read.
		yield return null;
		this.GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// The stat bars are updated only in scenes that contain an object named Penetreability.
		// Other scenes go straight to part visibility.
		if(GameObject.Find("Penetreability"))
		{
			// Each bar's x scale is 1 plus its modifier. For example, JetTypeUpgrade 2 and
			// CoolingTypeUpgrade 1 give 0.3 + 0.1 = 0.4, so TOPSpeed scales to 1.4.
			TopSpeedMod = this.GlobalVariables.JetTypeUpgrade * 0.15f + this.GlobalVariables.CoolingTypeUpgrade * 0.1f;
			AccSpeedMod = this.GlobalVariables.JetTypeUpgrade * 0.0675f + this.GlobalVariables.TailTypeUpgrade * 0.125f + this.GlobalVariables.StabilizerTypeUpgrade * 0.125f;
			Penetreability = this.GlobalVariables.GlassTypeUpgrade * 0.175f + this.GlobalVariables.NebTypeUpgrade * 0.1f;
			Steering = this.GlobalVariables.WingsTypeUpgrade * 0.1f + this.GlobalVariables.UpWingsTypeUpgrade * 0.1f;
			// Energy uses the PowerCell upgrade level directly with no weighting, so level 2 gives
			// a bar scale of 3.
			Energy = this.GlobalVariables.PowerCellTypeUpgrade;
			Vector3 TempS = GameObject.Find("TOPSpeed").transform.localScale;
			TempS.x = 1 + TopSpeedMod;
			GameObject.Find("TOPSpeed").transform.localScale = TempS;
			TempS = GameObject.Find("Acceleration").transform.localScale;
			TempS.x = 1 + AccSpeedMod;
			GameObject.Find("Acceleration").transform.localScale = TempS;
			TempS = GameObject.Find("Handling").transform.localScale;
			TempS.x = 1 + Steering;
			GameObject.Find("Handling").transform.localScale = TempS;
			TempS = GameObject.Find("Penetreability").transform.localScale;
			TempS.x = 1 + Penetreability;
			GameObject.Find("Penetreability").transform.localScale = TempS;
			TempS = GameObject.Find("Energy").transform.localScale;
			TempS.x = 1 + Energy;
			GameObject.Find("Energy").transform.localScale = TempS;
		}
		GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
		int i = 0;
		while(i < Parts.Length)
		{
			// Every tagged part is hidden first and shown again only if it matches. Body always
			// shows. Some names map out of order: Neb1 is type 2 and Tail2 is type 0.
			Parts[i].renderer.enabled = false;
			if(Parts[i].name == "Body")
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Jet1" && this.GlobalVariables.JetType == 0)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Jet2" && this.GlobalVariables.JetType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Jet3" && this.GlobalVariables.JetType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Jet4" && this.GlobalVariables.JetType == 3)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Glass1" && this.GlobalVariables.GlassType == 0)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Glass2" && this.GlobalVariables.GlassType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Glass3" && this.GlobalVariables.GlassType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Glass4" && this.GlobalVariables.GlassType == 3)
			{
				Parts[i].renderer.enabled = true;
			}
			// Cooling, Neb, UpWings, Wings and Stabilizer have no part for type 0, so that value
			// leaves them all hidden.
			if(Parts[i].name == "Cooling1" && this.GlobalVariables.CoolingType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Cooling2" && this.GlobalVariables.CoolingType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Cooling3" && this.GlobalVariables.CoolingType == 3)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Neb1" && this.GlobalVariables.NebType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Neb2" && this.GlobalVariables.NebType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Tail1" && this.GlobalVariables.TailType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Tail2" && this.GlobalVariables.TailType == 0)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "PowerCell1" && this.GlobalVariables.PowerCellType == 0)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "PowerCell2" && this.GlobalVariables.PowerCellType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "PowerCell3" && this.GlobalVariables.PowerCellType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "UpWings" && this.GlobalVariables.UpWingsType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "UpWings2" && this.GlobalVariables.UpWingsType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Wings1" && this.GlobalVariables.WingsType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Wings2" && this.GlobalVariables.WingsType == 2)
			{
				Parts[i].renderer.enabled = true;
			}
			if(Parts[i].name == "Stabilizer1" && this.GlobalVariables.StabilizerType == 1)
			{
				Parts[i].renderer.enabled = true;
			}
			i++;
		}
		GameObject[] Parts2 = GameObject.FindGameObjectsWithTag("BikeParts");
		int y = 0;
		while(y < Parts2.Length)
		{
			// renderer.materials returns per-object material instances, whose names end in
			// (Instance). Only the plastic one takes the colour, with alpha fixed at 1.
			foreach (Material m in Parts2[y].renderer.materials)
			{
				if(m.name == "BikeComplete-Plast (Instance)")
				{
					m.color = new Color(this.GlobalVariables.ColorRed, this.GlobalVariables.ColorGreen, this.GlobalVariables.ColorBlue, 1f);
				}
			}
			y++;
		}
		// Only this component is removed, not the object, so a later AddComponent runs the whole
		// refresh again.
		Destroy(this);
	}
}

/*
 * Runs once when added to the PartOn or PartOff object. If the pressed side differs from the
 * Particles flag on GlobalVariables, it swaps the two cubes' materials and sets the flag, then
 * removes itself.
 */
using UnityEngine;
using System;

[Serializable]
public class Particles : MonoBehaviour {

public virtual void Start() {

GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");

if(transform.name == "PartOn"){

	// Without this check a second press on the same side would swap the materials back.
	if(!GlobalVar.Particles){
		GameObject PartOff	= GameObject.Find("PartOff");
		Material CubeMaterial = PartOff.renderer.material;
		PartOff.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial;
		GlobalVar.Particles = true;
	}
}

if(transform.name == "PartOff"){
	if(GlobalVar.Particles == true){
		GameObject PartOn2		= GameObject.Find("PartOn");
		Material CubeMaterial2 = PartOn2.renderer.material;
		PartOn2.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial2;
		GlobalVar.Particles = false;
	}
}

Destroy(this);

}

public virtual void Main () {

}
}

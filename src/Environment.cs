/*
 * Runs once when added to the EnvOn or EnvOff object. If the pressed side differs from the
 * Environment flag on GlobalVariables, it swaps the two cubes' materials and sets the flag, then
 * removes itself.
 */
using UnityEngine;
using System;

[Serializable]
public class Environment : MonoBehaviour {

public virtual void Start() {

GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");

if(transform.name == "EnvOn"){

	// Without this check a second press on the same side would swap the materials back.
	if(!GlobalVar.Environment){
		GameObject EnvOff	= GameObject.Find("EnvOff");
		Material CubeMaterial = EnvOff.renderer.material;
		EnvOff.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial;
		GlobalVar.Environment = true;
	}
}

if(transform.name == "EnvOff"){
	if(GlobalVar.Environment == true){
		GameObject EnvOn2		= GameObject.Find("EnvOn");
		Material CubeMaterial2 = EnvOn2.renderer.material;
		EnvOn2.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial2;
		GlobalVar.Environment = false;
	}
}

Destroy(this);

}

public virtual void Main () {

}
}

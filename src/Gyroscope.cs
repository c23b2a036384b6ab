/*
 * Runs once when added to the GyrOn or GyrOff object. If the pressed side differs from the Gyro
 * flag on GlobalVariables, it swaps the two cubes' materials and sets the flag, then removes
 * itself.
 */
using UnityEngine;
using System;

[Serializable]
public class Gyroscope : MonoBehaviour {

public virtual void Start() {

GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");

if(transform.name == "GyrOn"){

	// Without this check a second press on the same side would swap the materials back.
	if(!GlobalVar.Gyro){
		GameObject EnvOff	= GameObject.Find("GyrOff");
		Material CubeMaterial = EnvOff.renderer.material;
		EnvOff.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial;
		GlobalVar.Gyro = true;
	}
}

if(transform.name == "GyrOff"){
	if(GlobalVar.Gyro == true){
		GameObject EnvOn2		= GameObject.Find("GyrOn");
		Material CubeMaterial2 = EnvOn2.renderer.material;
		EnvOn2.renderer.material = transform.renderer.material;
		transform.renderer.material = CubeMaterial2;
		GlobalVar.Gyro = false;
	}
}

Destroy(this);

}

public virtual void Main () {

}
}

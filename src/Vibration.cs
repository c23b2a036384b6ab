/*
 * Moves the VIB_Slider lever to this object, stores the number after the underscore in this
 * object's name as the vibration setting, then removes itself.
 */
using UnityEngine;
using System;

[Serializable]
public class Vibration : MonoBehaviour {

public virtual void Start() {

GameObject Lever	= GameObject.Find("VIB_Slider");
Lever.transform.position = transform.position;

GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
// A name such as "X_2" gives 2. A name without an underscore throws.
string[] Parse = transform.name.Split("_"[0]);
GlobalVar.Vibrations = int.Parse(Parse[1]);

Destroy(this);

}

public virtual void Main () {

}
}

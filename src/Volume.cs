/*
 * Stores the number after the underscore in this object's name as the volume, applies it to the
 * listener, moves the VOL_Slider lever here, then removes itself.
 */
using UnityEngine;
using System;

[Serializable]
public class Volume : MonoBehaviour {

public virtual void Start() {

GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
string[] Parse = transform.name.Split("_"[0]);
GlobalVar.Volume = int.Parse(Parse[1]);

// The value is read as a percent: 80 sets AudioListener.volume to 0.8.
AudioListener.volume = int.Parse(Parse[1])*0.01f;

GameObject Lever	= GameObject.Find("VOL_Slider");
Lever.transform.position = transform.position;

Destroy(this);

}

public virtual void Main () {

}
}

/*
 * On Awake, copies the credit count from GlobalVariables into this object's TextMesh.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowCredits : MonoBehaviour {

public virtual void Awake() {
	GlobalVariables GlobalVar	= (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
	TextMesh textmesh		= (TextMesh)gameObject.GetComponent(typeof(TextMesh));							 // Updating Text Mesh with new Credit value
	// Concatenating with an empty string turns the number into text.
	textmesh.text		= ""+GlobalVar.Credits;
}

public virtual void Main () {
}
}

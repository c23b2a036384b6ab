/*
 * While Show is set, raises the object 0.025 units per frame for up to 15 steps, then lowers it
 * back when Show is cleared. The message methods set Show.
 */
using UnityEngine;
using System;

[Serializable]
public class ae : MonoBehaviour {

public bool Show		= false;
public int Distance;

public virtual void Update() {
// Distance counts frames, so 15 steps move 0.375 units and the speed depends on the frame rate.
if(Show == true && Distance < 15){
	Distance = Distance +1;

	Vector3 pos = transform.localPosition;
	pos.y = transform.localPosition.y + 0.025f;
	transform.localPosition = pos;
	}
// Because Distance is an int, Distance > 0.5 means at least 1.
if(Show == false && Distance > 0.5f){
	Distance = Distance -1;
	Vector3 pos = transform.localPosition;
	pos.y = transform.localPosition.y - 0.025f;
	transform.localPosition = pos;
	}
}

public virtual void ShowGlass()		{Show = true;}
public virtual void HideGlass()		{Show = false;}
public virtual void ShowParts()		{Show = true;}

public virtual void Main () {
}
}

/*
 * While Show is set, slides the object left 0.025 units per frame for up to 50 steps, then back
 * right when Show is cleared. The message methods set Show.
 */
using UnityEngine;
using System;

[Serializable]
public class ad : MonoBehaviour {

public bool Show		= false;
public int Distance;

public virtual void Update() {
// Distance counts frames, so 50 steps move 1.25 units and the speed depends on the frame rate.
if(Show == true && Distance < 50){ 
	Distance = Distance +1;

	Vector3 pos = transform.localPosition;
	pos.x = transform.localPosition.x - 0.025f;
	transform.localPosition = pos;
	}
// Because Distance is an int, Distance > 0.5 means at least 1.
if(Show == false && Distance > 0.5f){
	Distance = Distance -1;
	Vector3 pos = transform.localPosition;
	pos.x = transform.localPosition.x + 0.025f;
	transform.localPosition = pos;
	}
}

public virtual void ShowEngine()		{Show = true;}
public virtual void HideEngine()		{Show = false;}
public virtual void ShowParts()		{Show = true;}

public virtual void Main () {
}
}

/*
 * Uses the same y open and close animation as ShowRaces. Start waits eight frames before
 * flattening the panel and setting Started, and Update changes nothing until then.
 */
using UnityEngine;
using System;
using System.Collections;

// Show Settings Menu
[Serializable]
public class ShowSettings : MonoBehaviour {
public bool	enable;
private bool State;
private float scaleY;
public bool Started;

public virtual IEnumerator Start () {
	// Each yield return null waits one frame before the coroutine continues.
	yield return null;yield return null;yield return null;yield return null;yield return null;yield return null;yield return null;yield return null;
	transform.localScale =	new Vector3(1,0,1);
	Started = true;
}

public virtual void Update () {
// Until Started is set, changes to enable are held and applied once the animation begins.
if(Started){
if(enable && State == false) scaleY += 4 * Time.deltaTime;
if(enable == false && State) scaleY -= 4 * Time.deltaTime;
if(scaleY > 1) State = true;
if(scaleY < 0.01f) {
	State = false;
	scaleY = 0;
	}
transform.localScale	= new Vector3(1,scaleY,1);
}
}


public virtual void Main () {

}
}

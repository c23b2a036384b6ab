/*
 * Coroutine that grows the object's x scale from zero back to its starting value at 2.5 units per
 * second, then removes itself.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ShowMenu : MonoBehaviour {

public virtual IEnumerator Start () {
	float ScaleX = this.transform.localScale.x;
	Vector3 scale = this.transform.localScale;
	scale.x = 0;
	this.transform.localScale = scale;

	while(this.transform.localScale.x < ScaleX) {
		scale = this.transform.localScale;
   		// Mathf.Min stops exactly at ScaleX so the loop can end. A starting x of 1 takes 0.4
   		// seconds.
   		scale.x = Mathf.Min(this.transform.localScale.x + 2.5f * Time.deltaTime, ScaleX);
		this.transform.localScale = scale;
   		yield return null;
	}
	Destroy(this);
}

public virtual void Main () {

}
}

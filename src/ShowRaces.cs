/*
 * Opens or closes the panel in y depending on enable, and lowers G-Bikes as the panel opens.
 */
using UnityEngine;
using System;

// Show Race Races menu
[Serializable]
public class ShowRaces : MonoBehaviour {
public bool	enable;
private bool State;
private float scaleY;

private GameObject G_Bikes;

public virtual void Start () {

transform.localScale =	new Vector3(1,0,1);

G_Bikes = GameObject.Find("G-Bikes");

}

public virtual void Update () {
// At 4 units per second, a full open or close takes about a quarter of a second.
if(enable && State == false) scaleY += 4 * Time.deltaTime;
if(enable == false && State) scaleY -= 4 * Time.deltaTime;
if(scaleY > 1) State = true;
if(scaleY < 0.01f) {
	State = false;
	scaleY = 0;
	}
transform.localScale	= new Vector3(1,scaleY,1);

// Fully open (scaleY 1) puts G-Bikes at y 1.83 - 4 = -2.17.
G_Bikes.transform.position = new Vector3(-13.17f,1.83f - scaleY*4,14.75f);
}


public virtual void Main () {

}
}

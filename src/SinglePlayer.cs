using UnityEngine;
using System;

[Serializable]
public class SinglePlayer : MonoBehaviour {

public MainCamera	MainCamera;
public GameObject	MM;

public virtual void Start() {
	// Opens the single-player races window and turns the camera to its view.
	ShowRaces SR	= (ShowRaces)GameObject.Find("SingleRaces").GetComponent("ShowRaces");				// Enabling Races window
	SR.enable = true;

	this.MainCamera				= (MainCamera)Camera.main.GetComponent("MainCamera");									// Moving Camera On Single/Multiplayer side
	this.MainCamera.LookAtObj	= GameObject.Find("ViewPoint_SinglePlayer").transform;

	// The main menu is pushed 20 units back on local z. MM is then reused for GameType, which gets
	// the same push only if it exists.
	MM				=	GameObject.Find("MainMenu");													// Moving Main Menu out of sight
	var temppos		=	MM.transform.localPosition;
	temppos.z		-=	20;
	MM.transform.localPosition = temppos;

	MM				=	GameObject.Find("GameType");
	if(MM)	{																							// Moving Game Type out of sight
			temppos	=	MM.transform.localPosition;
			temppos.z	-=	20;
			MM.transform.localPosition = temppos;
		}
	Debug.Log(gameObject.name);
}
public virtual void Main () {

}
}

using UnityEngine;
using System;

[Serializable]
public class SettingsFocus : MonoBehaviour {

public MainCamera	MainCamera;
public GameObject	MM;

public virtual void Start() {
	ShowSettings SS	= (ShowSettings)GameObject.Find("SettingsMenu").GetComponent("ShowSettings");			// Enabling Settings Window
	SS.enable = true;

	this.MainCamera				= (MainCamera)Camera.main.GetComponent("MainCamera");									// Moving Camera On Settings side
	this.MainCamera.LookAtObj	= GameObject.Find("ViewPoint_Settings").transform;

	MM				=	GameObject.Find("MainMenu");													// Moving Main Menu out of sight
	var temppos		=	MM.transform.localPosition;
	// Each added instance moves the menu another 20 back; nothing here moves it forward again.
	temppos.z		-=	20;
	MM.transform.localPosition = temppos;

}
public virtual void Main () {

}
}

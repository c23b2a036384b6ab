/*
 * Records this object's name as the chosen track, attaches a TrackSettings prefab to the main
 * camera, and destroys the track menu.
 */
using System;
using UnityEngine;

[Serializable]
public class TrackSelect : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables GG = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		GG.Track = transform.name;
		GameObject TrackSettings = Instantiate(Resources.Load("TrackSettings")) as GameObject;
		TrackSettings.transform.position = Camera.main.transform.position;
		TrackSettings.transform.rotation = Camera.main.transform.rotation;
		TrackSettings.transform.parent = Camera.main.transform;
		TrackSettings.transform.localScale = new Vector3(1, 1, 1);
		// Instantiate names the copy with a "(Clone)" suffix, so the plain name is restored here.
		TrackSettings.name = "TrackSettings";
		Destroy(GameObject.Find("TrackMenu"));
	}

	public virtual void Main()
	{
	}
}

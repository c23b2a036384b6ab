#pragma warning disable 109
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PrewRace : MonoBehaviour
{
	
	public virtual void Start ()
	{
		GlobalVariables globalGameVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Track 1 is the lower bound: at 2 the selection becomes 1 and the track is redrawn, while
		// at 1 nothing changes, though the component is still destroyed.
		if (globalGameVariables.SelectedTrack > 1) {
			globalGameVariables.SelectedTrack--;
			((InitSingleTrack)UnityEngine.Object.FindObjectOfType(typeof(InitSingleTrack))).ShowTrack();
		}
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void SetGold ()
	{
		Renderer TrackState = (Renderer)GameObject.Find("TrackState").GetComponent(typeof(Renderer));
		TrackState.enabled = true;
		TrackState.material.SetTextureOffset("_MainTex", new Vector2(0.5F, 0));
		TrackState.material.color = Color.yellow;
	}
	
	public virtual void SetSilver ()
	{
		Renderer TrackState = (Renderer)GameObject.Find("TrackState").GetComponent(typeof(Renderer));
		TrackState.enabled = true;
		TrackState.material.SetTextureOffset("_MainTex", new Vector2(0.5F, 0));
		TrackState.material.color = Color.white;
	}
	
	public virtual void SetBronze ()
	{
		Renderer TrackState = (Renderer)GameObject.Find("TrackState").GetComponent(typeof(Renderer));
		TrackState.enabled = true;
		TrackState.material.SetTextureOffset("_MainTex", new Vector2(0.5F, 0));
		TrackState.material.color = new Color(0.239F, 0.149F, 0.058F, 1);
	}
	
	public virtual void Main ()
	{
	}
}

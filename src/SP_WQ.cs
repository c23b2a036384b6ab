#pragma warning disable 109
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SP_WQ : MonoBehaviour
{
	
	public virtual void Start ()
	{
		Network.Disconnect();
		GlobalVariables _globalGameVariables;
		_globalGameVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		if (_globalGameVariables.SelectedTrack < _globalGameVariables.TrackUnlocked + 1) {
			_globalGameVariables.SinglePlayer = true;
			_globalGameVariables.Outside = false;
			_globalGameVariables.Reversed = false;
			_globalGameVariables.HardCoreMode = false;
			_globalGameVariables.LapCount = 2;
			_globalGameVariables.RaceType = "SP_WQ";
			_globalGameVariables.GreenOBSNumber = new Vector2[0];
			_globalGameVariables.RedOBSNumber = new Vector2[0];
			_globalGameVariables.BlueOBSNumber = new Vector2[0];
			_globalGameVariables.YellowOBSNumber = new Vector2[0];
			_globalGameVariables.RandomPUPs = false;
			// The scene load comes last, after every setting above has been assigned.
			Application.LoadLevel("WaterCityNet");
		}
	}
	
	public virtual void Main ()
	{
	}
}

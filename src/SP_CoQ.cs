#pragma warning disable 109
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SP_CoQ : MonoBehaviour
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
			// RandomPUPs and the OBS lists are left as an earlier setup stored them, since nothing
			// here assigns them.
			_globalGameVariables.RaceType = "SP_CoQ";
			Application.LoadLevel("ColloseumCityNet");
		}
	}
	
	public virtual void Main ()
	{
	}
}

#pragma warning disable 109
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SP_CS : MonoBehaviour
{
	
	public virtual void Start ()
	{
		Network.Disconnect();
		GlobalVariables _globalGameVariables;
		_globalGameVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// The check fails once SelectedTrack exceeds TrackUnlocked, for example 5 against 4;
		// nothing is then changed or loaded, though the disconnect has already happened.
		if (_globalGameVariables.SelectedTrack < _globalGameVariables.TrackUnlocked + 1) {
			_globalGameVariables.SinglePlayer = true;
			_globalGameVariables.Outside = false;
			_globalGameVariables.Reversed = true;
			_globalGameVariables.HardCoreMode = false;
			_globalGameVariables.LapCount = 4;
			_globalGameVariables.RaceType = "SP_CS";
			_globalGameVariables.GreenOBSNumber = new Vector2[1];
			_globalGameVariables.GreenOBSNumber[0].x = 220;
			_globalGameVariables.GreenOBSNumber[0].y = -90;
			_globalGameVariables.RedOBSNumber = new Vector2[0];
			_globalGameVariables.BlueOBSNumber = new Vector2[0];
			_globalGameVariables.YellowOBSNumber = new Vector2[0];
			_globalGameVariables.RandomPUPs = false;
			Application.LoadLevel("MetroCityNet");
		}
	}
	
	public virtual void Main ()
	{
	}
}

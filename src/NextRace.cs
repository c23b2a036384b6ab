/*
 * Advances the shared track selection by one and redraws the track, or, once the selection has
 * reached 18, shows a text label for two seconds instead; either way the component then removes
 * itself. Start drives this through a coroutine whose steps run in the nested enumerator, and
 * OnGUI reads the ShowText flag that the enumerator sets and clears.
 */
#pragma warning disable 109
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

[Serializable]
public class NextRace : MonoBehaviour
{
	public bool ShowText;
	private GUISkin MySkin;
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		return new StartGenerator(this).GetEnumerator();
	}
	
	public virtual void SetGold ()
	{
		Renderer TrackState = (Renderer)GameObject.Find("TrackState").GetComponent(typeof(Renderer));
		TrackState.enabled = true;
		// Shifting the main texture by half its width selects the other half of the TrackState
		// texture; the three Set methods differ only in the tint applied afterwards.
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
	
	public virtual void OnGUI ()
	{
		if (ShowText) {
			GUI.skin = MySkin;
			// The label sits at an offset from the screen centre: on an 800 by 600 screen it is
			// drawn at x 260, y 550, 380 wide and 50 high, along the bottom edge.
			GUI.Label(new Rect(Screen.width * 0.5F - 140, Screen.height * 1 - (50), 380, 50), "Full version only");
		}
	}
	
	public virtual void Main ()
	{
	}
	
	[Serializable]
	internal sealed class StartGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		
		internal NextRace _self_;
		
		public StartGenerator (NextRace self_)
		{
			this._self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator ()
		{
			return new Enumerator(this._self_);
		}
		
		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			
			internal GlobalVariables _globalGameVariables;
			
			internal RaceStats _raceStatsScript;
			
			internal Renderer _trackState;
			
			internal NextRace _self_;
			
			public Enumerator (NextRace self_)
			{
				this._self_ = self_;
			}
			
			public override bool MoveNext ()
			{
				// State 0 is the first call, 2 resumes after the two-second wait, and 1 means
				// finished; for example SelectedTrack 17 becomes 18 and the call returns at once,
				// while 18 loads the skin, shows the label and suspends.
				switch (this._state) {
				case 1:
					return false;
				case 2:
					this._self_.ShowText = false;
					break;
				default:
					this._globalGameVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
					if (this._globalGameVariables.SelectedTrack < 18) {
						this._globalGameVariables.SelectedTrack++;
						((InitSingleTrack)UnityEngine.Object.FindObjectOfType(typeof(InitSingleTrack))).ShowTrack();
						break;
					}
					this._self_.MySkin = (GUISkin)Resources.Load("MySkin");
					this._self_.ShowText = true;
					return this.Yield(2, new WaitForSeconds(2));
				}
				// Reached on both paths, so the component goes away whether it advanced the track
				// or showed the label, and OnGUI stops drawing with it.
				UnityEngine.Object.Destroy(this._self_);
				this.YieldDefault(1);
				return false;
			}
		}
	}
}

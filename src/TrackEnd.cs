/*
 * Finish-line trigger that adds one to Statistics.ActualLap when the local player, or any player
 * in single player, enters it. It removes itself when its direction differs from the chosen one.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrackEnd : MonoBehaviour
{
	public bool Reversed;
	private GlobalVariables GlobalVariables;

	public virtual void Start()
	{
		Debug.Log("TrackEnd Running" + transform.name);
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent(typeof(GlobalVariables));
		// Only the trigger that matches the chosen direction survives.
		if (GlobalVariables.Reversed != Reversed)
			Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			NetworkView NetworkView = (NetworkView)other.GetComponent(typeof(NetworkView));
			if (NetworkView)
			{
				if (NetworkView.isMine || GlobalVariables.SinglePlayer)
				{
					Statistics Statistics = (Statistics) GameObject.Find("Statistics").GetComponent(typeof(Statistics));
					Statistics.ActualLap = Statistics.ActualLap + 1;
				}
			}
		}
	}
}

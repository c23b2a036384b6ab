// Stand-in for the Heyzap social SDK: a check-in is printed and recorded, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapLib
{
	public static List<string> checkins = new List<string>();

	public static void checkin() { checkin(""); }
	public static void checkin(string message)
	{
		checkins.Add(message);
		Debug.Log("Heyzap check-in: " + message);
	}
}

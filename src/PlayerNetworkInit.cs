using System;
using UnityEngine;

// On each player's bike: how far along the track (Dist) and how fast (Speed) that player is.
[Serializable]
public class PlayerNetworkInit : MonoBehaviour
{
	public float Dist;
	public float Speed;
}

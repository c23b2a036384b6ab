using System;
using UnityEngine;

// On each player's bike: how far along the track (Dist) and how fast (Speed) that player is.
// The local player's bike takes them from its FrontDetector; its NetworkView carries them to the other players.
[Serializable]
public class PlayerNetworkInit : MonoBehaviour
{
	public float Dist;
	public float Speed;
	private NetworkView NetView;
	private FrontDetector FD;

	public void Start()
	{
		NetView = (NetworkView)GetComponent("NetworkView");
	}

	public void Update()
	{
		if (!NetView.isMine)
			return;
		if (!FD && GameObject.Find("FrontDetector"))
			FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
		if (FD)
		{
			Dist = FD.CurrentPosition;
			Speed = FD.Speed;
		}
	}

	public void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		float dist = Dist;
		float speed = Speed;
		stream.Serialize(ref dist);
		stream.Serialize(ref speed);
		if (!stream.isWriting)
		{
			Dist = dist;
			Speed = speed;
		}
	}
}

// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// the network as one local peer. Nothing is sent; a remote player's copy is one whose NetworkView the host marks not mine.
namespace UnityEngine
{
	public static class Network
	{
		/// False unless the host makes this peer the race's server.
		public static bool isServer;
		public static void Disconnect() { }
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Object.Instantiate(prefab, position, rotation); }
	}

	public class NetworkView : Behaviour
	{
		/// True for the local player's objects; the host sets it false on a remote player's copy.
		public bool isMine = true;
	}

	/// What a NetworkView carries of a script's state: written values are kept, and read back in the same order.
	public class BitStream
	{
		public bool isWriting;
		internal System.Collections.Generic.List<float> values = new System.Collections.Generic.List<float>();
		int read;
		public void Serialize(ref float value) { if (isWriting) values.Add(value); else value = values[read++]; }
	}
	public struct NetworkMessageInfo { }
}

// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// the network as one local peer. Nothing is sent; a remote player's copy is one whose NetworkView the host marks not mine.
namespace UnityEngine
{
	public static class Network
	{
		public static bool isServer;
		public static void Disconnect() { }
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Object.Instantiate(prefab, position, rotation); }
	}

	public class NetworkView : Behaviour
	{
		/// True for the local player's objects; the host sets it false on a remote player's copy.
		public bool isMine = true;
	}
}

using System;
using UnityEngine;

// On "MultiplayerInit": brings the local player's bike into the race once MenuCamera enables it.
[Serializable]
public class MPInit : MonoBehaviour
{
	public GameObject PlayerPrefab;

	public void Start()
	{
		GlobalVariables GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		Transform Spawn = GameObject.Find("PlayerSpawn").transform;
		if(GlobalVariables.SinglePlayer)
			Instantiate(PlayerPrefab, Spawn.position, Spawn.rotation);
		else
			Network.Instantiate(PlayerPrefab, Spawn.position, Spawn.rotation, 0);
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
	}
}

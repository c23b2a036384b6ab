/*
 * Pushes the MainMenu object 20 units back on local z, then spawns the GameType prefab at the
 * camera's pose, parented to the camera.
 */
using UnityEngine;

[System.Serializable]
public class GameType : MonoBehaviour {
	public GameObject MM;
	
	void Start () {
		MM = GameObject.Find("MainMenu");
		Vector3 menuPos = MM.transform.localPosition;
		menuPos.z -= 20;
		MM.transform.localPosition = menuPos;
		GameObject GT = Instantiate(Resources.Load("GameType"),Camera.main.transform.position,Camera.main.transform.rotation) as GameObject;
		GT.transform.parent = Camera.main.transform;
		GT.name = "GameType";
	}
}

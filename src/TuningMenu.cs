/*
 * Swaps the main menu for the tuning menu. It spawns the TuningMenu prefab as a child of the main
 * camera, then destroys the MainMenu object and this component.
 */
using UnityEngine;

[System.Serializable]
public class TuningMenu : MonoBehaviour {

	public MainCamera MainCamera;
	public GameObject MM;

	public virtual void Start () {
	
		// Throws if no MainMenu object exists, since Find then returns null.
		MM = GameObject.Find("MainMenu");
		var mmPos = MM.transform.localPosition;
		mmPos.z -= 20;
		MM.transform.localPosition = mmPos; 

		var tuningMenu = Instantiate(Resources.Load("TuningMenu")) as GameObject; 
		tuningMenu.transform.position = Camera.main.transform.position;
		tuningMenu.transform.rotation = Camera.main.transform.rotation;
		tuningMenu.transform.parent = Camera.main.transform;
		tuningMenu.transform.localScale = new Vector3(1,1,1);
		tuningMenu.name = "TunningMenu";
		Destroy(MM);
		Destroy(this);
	}
}

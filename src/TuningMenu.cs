using UnityEngine;

[System.Serializable]
public class TuningMenu : MonoBehaviour {

	public MainCamera MainCamera;
	public GameObject MM;

	public virtual void Start () {
	
		MM = GameObject.Find("MainMenu");
		var mmPos = MM.transform.localPosition;
		mmPos.z -= 20;
		MM.transform.localPosition = mmPos; 

		var bg4 = Instantiate(Resources.Load("TuningMenu")) as GameObject; 
		bg4.transform.position = Camera.main.transform.position;
		bg4.transform.rotation = Camera.main.transform.rotation;
		bg4.transform.parent = Camera.main.transform;
		bg4.transform.localScale = new Vector3(1,1,1);
		bg4.name = "TunningMenu";
		Destroy(MM);
		Destroy(this);
	}
}

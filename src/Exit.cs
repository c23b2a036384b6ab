using UnityEngine;

[System.Serializable]
public class Exit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.Log("App Ended");
		// Quits at once on creation; Destroy also removes the component where Quit is ignored.
		Application.Quit();
		Destroy(this);
	}
}

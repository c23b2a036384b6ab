/*
 * Starts with its button and renderer hidden, makes the main camera target it and tells every
 * object tagged Texts to show its text. Once the camera targets something else, it restores the
 * object and removes this component.
 */
using UnityEngine;

[System.Serializable]
public class HideAndFocus : MonoBehaviour {
	public MainCamera MainCamera;
	
	public ButtonScript ThisButton;
	public Vector3 InitPos;
	private GameObject Arrows;
	void Start () {
		ThisButton = GetComponent("ButtonScript") as ButtonScript;
		ThisButton.enabled = false;
		renderer.enabled = false;
		InitPos = transform.localPosition;
		this.MainCamera = (Camera.main.GetComponent("MainCamera")) as MainCamera;
        this.MainCamera.LookAtObj = this.transform;
		GameObject[] AR = GameObject.FindGameObjectsWithTag("Texts");
		foreach (GameObject ar_texts in AR)ar_texts.SendMessage("ShowText", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
		if(this.MainCamera.LookAtObj == this.transform){
			Vector3 focusPos = transform.localPosition;
			// Offsetting from InitPos instead of the current x keeps the shift at 0.4 across
			// frames.
			focusPos.x = InitPos.x + 0.4f;
			transform.localPosition = focusPos;
		}else{
			transform.localPosition = InitPos;
			renderer.enabled = true;
			ThisButton.enabled = true;
			// The button comes back enabled but not activated.
			ThisButton.Activated = false;
			Destroy(this);
		}
	}
}

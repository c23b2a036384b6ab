/*
 * When Environment in GlobalVariables is false, sets this camera's culling mask at start;
 * otherwise the mask is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class InitCamEnvironment : MonoBehaviour {

		// Use this for initialization
		public void Start () {
			GlobalVariables GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
			if (GlobalVariables.Environment == false) {
				// 1024 is bit 10, so the inverted value renders every layer except layer 10. It
				// replaces the whole mask rather than editing the existing one.
				int Layers = 1024;
				Layers = ~Layers;
				Camera cam = (UnityEngine.Camera)transform.GetComponent("Camera");
				cam.cullingMask = Layers;
			}
		}

}

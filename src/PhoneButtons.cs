#pragma warning disable 109
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PhoneButtons : MonoBehaviour
{
	private RaycastHit hit;
	private Ray ray;
	public Transform FingerMark1;
	public Transform FingerMark2;
	public Transform FingerMark3;
	public Transform FingerMark4;
	public Transform FingerMark5;
	public string LastTouchedObject;
	public GameObject[] Buttons;
	
	public virtual void Start ()
	{
		// Collected once here so the no-touch branch has a list to use; the touch branch refreshes
		// it, which picks up buttons created since.
		Buttons = GameObject.FindGameObjectsWithTag("Button");
	}
	
	public virtual void Update ()
	{
		// Only FingerMark1 is checked, so FingerMark2 to FingerMark5 must be assigned whenever it
		// is; scale zero hides them until a non-button hit shows them again below.
		if (FingerMark1) {
			FingerMark1.transform.localScale = new Vector3(0, 0, 0);
			FingerMark2.transform.localScale = new Vector3(0, 0, 0);
			FingerMark3.transform.localScale = new Vector3(0, 0, 0);
			FingerMark4.transform.localScale = new Vector3(0, 0, 0);
			FingerMark5.transform.localScale = new Vector3(0, 0, 0);
		}
		if (Input.touchCount > 0) {
			Buttons = GameObject.FindGameObjectsWithTag("Button");
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
			// Only the first touch is tested, within 10 units of the camera; a miss sends nothing
			// and leaves LastTouchedObject unchanged.
			if (Physics.Raycast(ray.origin, ray.direction, out hit, 10)) {
				if (hit.transform.tag == "Button") {
					foreach (GameObject b in Buttons) {
						// Skips entries destroyed since the list was built; DontRequireReceiver
						// lets buttons without a handler ignore the message.
						if (b) {
							b.SendMessage("TouchedButton", hit.transform.name, SendMessageOptions.DontRequireReceiver);
						}
					}
					LastTouchedObject = hit.transform.name;
				} else {
					foreach (GameObject b in Buttons) {
						if (b) {
							b.SendMessage("NotTouched", hit.transform.name, SendMessageOptions.DontRequireReceiver);
						}
					}
					LastTouchedObject = hit.transform.name;
					if (FingerMark1) {
						FingerMark1.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 2));
						FingerMark1.transform.localScale = new Vector3(2, 2, 2);
						// The spin is 45 degrees per second: at 60 frames per second each frame
						// adds 0.75 degrees, and rotation only builds up while the marker is
						// shown.
						FingerMark1.transform.Rotate(Vector3.forward * Time.deltaTime * 45);
						if (Input.touchCount > 1) {
							FingerMark2.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[1].position.x, Input.touches[1].position.y, 2));
							FingerMark2.transform.localScale = new Vector3(2, 2, 2);
							FingerMark2.transform.Rotate(Vector3.forward * Time.deltaTime * 45);
						}
						if (Input.touchCount > 2) {
							FingerMark3.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[2].position.x, Input.touches[2].position.y, 2));
							FingerMark3.transform.localScale = new Vector3(2, 2, 2);
							FingerMark3.transform.Rotate(Vector3.forward * Time.deltaTime * 45);
						}
						if (Input.touchCount > 3) {
							FingerMark4.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[3].position.x, Input.touches[3].position.y, 2));
							FingerMark4.transform.localScale = new Vector3(2, 2, 2);
							FingerMark4.transform.Rotate(Vector3.forward * Time.deltaTime * 45);
						}
						if (Input.touchCount > 4) {
							FingerMark5.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[4].position.x, Input.touches[4].position.y, 2));
							FingerMark5.transform.localScale = new Vector3(2, 2, 2);
							FingerMark5.transform.Rotate(Vector3.forward * Time.deltaTime * 45);
						}
					}
				}
			}
		} else {
			foreach (GameObject b in Buttons) {
				if (b) {
					b.SendMessage("LastTouched", LastTouchedObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}

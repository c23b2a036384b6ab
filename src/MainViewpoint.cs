/*
 * Each physics step aims the object at LookAtObj, drifts it sideways, sets its height on a sine
 * wave, then turns its yaw 15 degrees off the target.
 */
using UnityEngine;

[System.Serializable]
public class MainViewpoint : MonoBehaviour
{
	public Transform LookAtObj;

	public void FixedUpdate()
	{
		transform.LookAt(LookAtObj);
		transform.position = transform.position + transform.right * Time.deltaTime * 1;
		float Hov = Mathf.Sin(Time.time * 0.5f) * 1;
		Vector3 TempP = transform.position;
		TempP.y = Hov;
		transform.position = TempP;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y + 15,transform.eulerAngles.z);
	}
}

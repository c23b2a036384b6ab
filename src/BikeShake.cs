/*
 * Shakes the object each physics step: offsets along its right and up axes scaled by Strong on
 * cosine and sine waves of time, plus a small tilt.
 */
using UnityEngine;
[System.Serializable]
public partial class BikeShake : MonoBehaviour
{
	public int Strong;
	public virtual void FixedUpdate()
	{
		float t = Time.time * Mathf.Deg2Rad;
		transform.position = transform.position + Strong * transform.right * Mathf.Cos(t * 60) * 0.05F;
		transform.position = transform.position + Strong * transform.up * Mathf.Sin(t * 120) * 0.025F;
		float wobble = Mathf.Cos(t * 60 + 90);
		transform.Rotate(transform.up * wobble * 0.15F + transform.right * wobble * 0.15F);
	}
}

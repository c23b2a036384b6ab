/*
 * Each physics step turns toward Bike and moves the full distance, so the object lands on the
 * bike's position.
 */
using UnityEngine;

[System.Serializable]
public class Momentum : MonoBehaviour
{
	public Transform Bike;

	public void FixedUpdate()
	{
		transform.LookAt(Bike);
		float Dist = Vector3.Distance(transform.position,Bike.position);
		transform.position = transform.position + transform.forward * Dist;
	}
}

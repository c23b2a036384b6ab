/*
 * Destroys its own object five seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct : MonoBehaviour
{
	public void Start()
	{
		Destroy(gameObject, 5);
	}
}

/*
 * Deactivates its object on devices without depth render texture support.
 */
using UnityEngine;

[System.Serializable]
public class MobileDisabler : MonoBehaviour
{
	public void Start()
	{
		if(!SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth))
		{
			gameObject.active = false;
		}
	}
}

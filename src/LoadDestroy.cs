/*
 * Destroys its own object when the OnNetworkLoadedLevel message arrives.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadDestroy : MonoBehaviour
{
    public void OnNetworkLoadedLevel()
    {
        Destroy(gameObject);
    }
}

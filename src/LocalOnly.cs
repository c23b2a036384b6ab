/*
 * Removes this object on start unless Bike's NetworkView reports isMine for this peer.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalOnly : MonoBehaviour
{
    public GameObject Bike;
    private NetworkView NetView;

    void Start()
    {
        NetView = (NetworkView)Bike.GetComponent("NetworkView");
        if (!NetView.isMine)
            Destroy(gameObject);
    }
}

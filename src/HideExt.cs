/*
 * Hides this object's renderer at start unless GlobalVariables.Outside is set.
 */
using System;
using UnityEngine;

[Serializable]
public class HideExt : MonoBehaviour
{
    public virtual void Start()
    {
        GlobalVariables GBV = GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables") as GlobalVariables;
        if (!GBV.Outside) renderer.enabled = false;
    }
}

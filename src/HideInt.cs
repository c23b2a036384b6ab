/*
 * Hides this object's renderer at start when GlobalVariables.Outside is set.
 */
using System;
using UnityEngine;

[Serializable]
public class HideInt : MonoBehaviour
{
    public virtual void Start()
    {
        GlobalVariables GBV = GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables") as GlobalVariables;
        if (GBV.Outside) renderer.enabled = false;
    }
}

using System;
using UnityEngine;

[Serializable]
public class HideInt : MonoBehaviour
{
    public virtual void Start()
    {
        bool off = true;
        GlobalVariables GBV = GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables") as GlobalVariables;
        if (GBV.Outside == off) renderer.enabled = false;
    }
}

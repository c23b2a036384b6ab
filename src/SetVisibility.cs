/*
 * Applies the shared Visibility setting to the main camera's draw distance once, then removes
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SetVisibility : MonoBehaviour
{

    public virtual void Start()
    {
        GlobalVariables GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // Visibility 2 gives 210.
        Camera.main.farClipPlane = 150 + GV.Visibility * 30;
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main() { }
}

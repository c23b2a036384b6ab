/*
 * When this component starts, it sets glass type 1 in GlobalVariables and aims the main camera at
 * the glass viewpoint. It replaces the Foc_Shd focus arrow with a new ArrowFocus copy placed where
 * this object is. Every BikeParts object is told to show its glass and hide its engine.
 */
using System;
using UnityEngine;

[Serializable]
public class Shield2 : MonoBehaviour
{
    public MainCamera MainCamera;
    private GlobalVariables GlobalVariables;

    public virtual void Start()
    {
        MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Glass").transform;
        GlobalVariables =
            (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // Setting 1 here ends a Shield1 preview that is offering glass type 1.
        GlobalVariables.GlassType = 1;
        gameObject.AddComponent("UpdateBike");
        GameObject Current = GameObject.Find("Foc_Shd");
        if (Current) UnityEngine.Object.Destroy(Current);
        GameObject Focus = UnityEngine.Object.Instantiate(Resources.Load("ArrowFocus")) as GameObject;
        Focus.name = "Foc_Shd";
        Focus.transform.position = transform.position;
        Focus.transform.rotation = transform.rotation;
        Focus.transform.Rotate(Vector3.up * 90, Space.Self);
        // The parent is assigned last, so the arrow keeps the world pose it was given.
        Focus.transform.parent = transform.parent;
        GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        for (int Counter = 0; Counter < Parts.Length; Counter++) {
            GameObject part = Parts[Counter];
            part.SendMessage("ShowGlass", SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}

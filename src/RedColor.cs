/*
 * Sets bike plastic materials to white on start and stores 1/1/1 in the shared GlobalVariables
 * color fields, which SaveGame later writes to PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]


public class RedColor : MonoBehaviour
{
    public GlobalVariables GlobalVariables;

    void Start()
    {
        foreach (GameObject BikeParts in GameObject.FindGameObjectsWithTag("BikeParts"))
            foreach (Material Mat in BikeParts.renderer.materials)
                if (Mat.name == "BikeComplete-Plast (Instance)")
                    Mat.color = Color.white;

        // The object named GlobalGameVariables must exist and carry a GlobalVariables component.
        this.GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        this.GlobalVariables.ColorRed = 1;
        this.GlobalVariables.ColorGreen = 1;
        this.GlobalVariables.ColorBlue = 1;
    }
}

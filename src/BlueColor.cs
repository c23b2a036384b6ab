/*
 * Tints each material named "BikeComplete-Plast (Instance)" on objects tagged BikeParts blue when
 * the component starts, then records the choice as 0/0/1 in the shared GlobalVariables color
 * fields.
 */
using System;
using UnityEngine;

[Serializable]

public class BlueColor : MonoBehaviour
{
    public GlobalVariables GlobalVariables;

    void Start()
    {
        foreach (GameObject BikeParts in GameObject.FindGameObjectsWithTag("BikeParts"))
            foreach (Material Mat in BikeParts.renderer.materials)
                if (Mat.name == "BikeComplete-Plast (Instance)")
                    Mat.color = Color.blue;

        // The object named GlobalGameVariables must exist and carry a GlobalVariables component.
        this.GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        this.GlobalVariables.ColorRed = 0;
        this.GlobalVariables.ColorGreen = 0;
        this.GlobalVariables.ColorBlue = 1;
    }
}

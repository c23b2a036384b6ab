/*
 * A coroutine Start shows a "Full version only" label for two seconds, then destroys this
 * component so OnGUI stops drawing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class DemoVersion : MonoBehaviour
{
    public bool ShowText;
    private GUISkin MySkin;

    IEnumerator Start()
    {
        ShowText = true;
        MySkin = (GUISkin)Resources.Load("MySkin");
        ShowText = true;
        yield return new WaitForSeconds(2);
        ShowText = false;
        Destroy(this);
    }

    void OnGUI()
    {
        if (ShowText)
        {
            GUI.skin = MySkin;
            // The label sits 140 left of center and 50 above the bottom, so on an 800x480 screen
            // its rect starts at (260, 430).
            GUI.Label(new Rect(Screen.width * 0.5f - 140, Screen.height * 1 - 50, 380, 50), "Full version only");
        }
    }
}

/*
 * On start, tells the Main Camera object to run any MainMenuRoot method it has.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuRoot : MonoBehaviour
{
    public virtual void Start()
    {
        GameObject.Find("Main Camera").SendMessage("MainMenuRoot", SendMessageOptions.DontRequireReceiver);
    }
}

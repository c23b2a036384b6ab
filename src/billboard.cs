/*
 * Turns this object toward the main camera every frame, once PlayerReady has stored the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class billboard : MonoBehaviour
{
    private Transform Cam;

    public virtual void Update()
    {
        if (Cam)
        {
            transform.LookAt(Cam);
        }
    }

    public virtual void PlayerReady()
    {
        Cam = Camera.main.transform;
    }
}

/*
 * Each frame, turns the object to face the Watch transform.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAt : MonoBehaviour
{
    public Transform Watch;

    void Update()
    {
        transform.LookAt(Watch);
    }
}

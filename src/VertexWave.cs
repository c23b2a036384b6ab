/*
 * Exposes a Strenght setting; its Start method is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class VertexWave : MonoBehaviour
{
    public float Strenght = 0.02f;

    public virtual void Start()
    {
    }
}

/*
 * Sets the main and bump offsets of every material to offset times elapsed time, so both scroll
 * together.
 */
using System;
using UnityEngine;

[Serializable]
public class UVAnimation2 : MonoBehaviour
{
    public Vector2 offset;

    public virtual void FixedUpdate()
    {
        Material[] MS = renderer.materials;
        foreach (Material M in MS)
        {
            M.SetTextureOffset("_MainTex", offset * Time.time);
            M.SetTextureOffset("_BumpMap", offset * Time.time);
        }
    }
}

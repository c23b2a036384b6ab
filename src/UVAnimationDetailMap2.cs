/*
 * Scrolls _Detail on every material by offset per second, accumulating in Coffset.
 */
using System;
using UnityEngine;

[Serializable]
public class UVAnimationDetailMap2 : MonoBehaviour
{
    public Vector2 offset;
    private Vector2 Coffset;

    public virtual void Update()
    {
        Material[] MS = renderer.materials;
        Coffset += offset * Time.deltaTime;
        foreach (Material M in MS)
            M.SetTextureOffset("_Detail", Coffset);
    }
}

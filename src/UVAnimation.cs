/*
 * Scrolls the bump map diagonally by 0.05 per second, accumulating the offset across frames.
 */
using System;
using UnityEngine;

[Serializable]
public class UVAnimation : MonoBehaviour
{
    private Vector2 offset;

    public virtual void Update()
    {
        offset = new Vector2(0.05f * Time.deltaTime + offset.x, 0.05f * Time.deltaTime + offset.y);
        renderer.material.SetTextureOffset("_BumpMap", offset);
    }
}

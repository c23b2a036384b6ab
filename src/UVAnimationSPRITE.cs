/*
 * Steps every material's main texture offset by offset once per second, flip-book style, starting
 * after two seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class UVAnimationSPRITE : MonoBehaviour
{
    public Vector2 offset;
    private Vector2 CurrentOffset;
    public int LastTime = 2;

    public virtual void FixedUpdate()
    {
        Animate();
    }

    public virtual void Animate()
    {
        Material[] MS;
        if (Time.time > LastTime)
        {
            CurrentOffset += offset;
            MS = renderer.materials;
            foreach (Material M in MS)
                M.SetTextureOffset("_MainTex", CurrentOffset);
            // The next step waits for the next whole second.
            LastTime = (int)Time.time + 1;
        }
    }
}

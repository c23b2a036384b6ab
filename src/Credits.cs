/*
 * Plays the main camera's animation at 1.25x speed, removes the MainMenu object and shows
 * CreditsNames by restoring its x scale to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Credits : MonoBehaviour
{
    void Start()
    {
        Animation anim = (Animation)Camera.main.GetComponent(typeof(Animation));
        anim.Play();
        foreach (AnimationState state in anim)
            state.speed = 1.25f;

        Destroy(GameObject.Find("MainMenu"));
        GameObject.Find("CreditsNames").transform.localScale = new Vector3(1, 1, 1);
    }
}

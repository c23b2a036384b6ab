/*
 * Plays a whoosh when a visible obstacle passes through this trigger, louder as the FrontDetector
 * speed rises; bikes, the finish, power-ups, the player and PColliders are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class WhizCollider : MonoBehaviour
{
    public AudioClip WhizS;
    private FrontDetector FD;

    public virtual void Start()
    {
        WhizS = (AudioClip)Resources.Load("Whiz", typeof(AudioClip));
        FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
    }

    public virtual void OnTriggerEnter(Collider Coll)
    {
        // Colliders with a disabled renderer are skipped, so hidden objects make no sound.
        if (Coll.tag != "Bike" && Coll.tag != "Finish" && Coll.tag != "PUp" && Coll.tag != "Player" && Coll.tag != "PCollider" && Coll.transform.renderer.enabled)
        {
            GameObject WhizSound = new GameObject("WhizSound");
            WhizSound.transform.position = transform.position;
            WhizSound.transform.parent = transform;
            AudioSource Aud = (AudioSource)WhizSound.AddComponent(typeof(AudioSource));
            Aud.clip = WhizS;
            Aud.spread = 360F;
            Aud.dopplerLevel = 0F;
            Aud.minDistance = 3F;
            Aud.maxDistance = 100F;
            // Volume grows with speed: speed 1 gives 0.12, and speed 5 gives 0.92.
            Aud.volume = -0.08F + FD.Speed * 0.2F;
            Aud.loop = false;
            Aud.Play();
            // The sound object is removed once the clip has finished.
            UnityEngine.Object.Destroy(WhizSound, Aud.clip.length);
        }
    }

    public virtual void Main() { }
}

/*
 * Reacts to this side trigger touching obstacles, unless either shield mode is active or the other
 * collider is tagged Bike, Finish or PUp. On entry it plays a positioned crash or barrier sound,
 * spawns a pulse effect, raises the FrontDetector speed and shifts the PlayerBike's collider roll
 * by reaction. Start must run first, because it finds the FrontDetector, Bike1 and global
 * variables objects that both trigger handlers use. While contact continues, the speed and roll
 * change repeats at double roll strength on every physics step, with no sound or pulse.
 */
using System;
using UnityEngine;

[Serializable]
public class SideCollider : MonoBehaviour
{
    private FrontDetector FD;
    private PlayerBike PB;
    private GlobalVariables GlobalVariables;
    public Transform SidePulse;
    public AudioClip CrashS;
    public AudioClip BarrierS;
    /// <summary>
    /// Signed push for this side. Its sign sets the stereo pan, the pulse yaw offset and the roll
    /// direction.
    /// </summary>
    public float reaction;

    public virtual void Start()
    {
        Debug.Log("SideCollider Running");
        // These clips are loaded from Resources and replace any clips assigned in the Inspector.
        CrashS = (AudioClip)Resources.Load("Crash", typeof(AudioClip));
        BarrierS = (AudioClip)Resources.Load("Barrier", typeof(AudioClip));
        FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
        PB = (PlayerBike)GameObject.Find("Bike1").GetComponent("PlayerBike");
        GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
    }

    public virtual void OnTriggerEnter(Collider Coll)
    {
        if (Coll.tag != "Bike" && Coll.tag != "Finish" && Coll.tag != "PUp" && !GlobalVariables.PassShieldMode && !GlobalVariables.SpeedShieldMode)
        {
            // A temporary child object carries the sound, so it follows this collider and can be
            // destroyed after playing.
            GameObject CrashSound = new GameObject("CrashSound");
            CrashSound.transform.position = transform.position;
            CrashSound.transform.parent = transform;
            AudioSource Aud = (AudioSource)CrashSound.AddComponent(typeof(AudioSource));
            // Hits tagged Player get the crash clip at quarter volume; anything else gets the
            // barrier clip at half volume.
            if (Coll.tag == "Player")
            {
                Aud.clip = CrashS;
                Aud.volume = 0.25F;
            }
            else
            {
                Aud.clip = BarrierS;
                Aud.volume = 0.5F;
            }
            Aud.spread = 360F;
            Aud.dopplerLevel = 0F;
            Aud.minDistance = 3F;
            Aud.maxDistance = 100F;
            Aud.loop = false;
            // Pan runs opposite to reaction and is clamped to the pan range: reaction 0.5 pans
            // -0.5, and reaction 3 pans -1.
            Aud.pan = -Mathf.Clamp(reaction, -1, 1);
            Aud.Play();
            // Removed after the clip's length, so sound objects do not pile up.
            UnityEngine.Object.Destroy(CrashSound, Aud.clip.length);

            Transform Pulse = null;
            // Multiplayer spawns the pulse with Network.Instantiate in group 0 so other peers see
            // it; single player spawns it locally. Either way it appears two units ahead of the
            // parent.
            if (!GlobalVariables.SinglePlayer)
                Pulse = (Transform)Network.Instantiate(SidePulse, transform.parent.position + transform.parent.forward * 2, transform.parent.rotation, 0);
            else
                Pulse = (Transform)UnityEngine.Object.Instantiate(SidePulse, transform.parent.position + transform.parent.forward * 2, transform.parent.rotation);
            Pulse.parent = transform;
            // Turns the pulse ten degrees per unit of reaction around its local Y axis.
            Pulse.localEulerAngles = new Vector3(Pulse.localEulerAngles.x, Pulse.localEulerAngles.y + reaction * 10, Pulse.localEulerAngles.z);
            FD.Speed = FD.Speed * 1.01F;
            // The roll adjustment is inverted when Outside is set.
            if (!GlobalVariables.Outside)
                PB.rotationZ_Collider = PB.rotationZ_Collider + reaction;
            else
                PB.rotationZ_Collider = PB.rotationZ_Collider - reaction;
        }
    }

    public virtual void OnTriggerStay(Collider Coll)
    {
        if (Coll.tag != "Bike" && Coll.tag != "Finish" && Coll.tag != "PUp" && !GlobalVariables.PassShieldMode && !GlobalVariables.SpeedShieldMode)
        {
            // Runs every physics step while overlapping, so the speed compounds: 50 steps give
            // about 1.01^50 ≈ 1.64 times the speed.
            FD.Speed = FD.Speed * 1.01F;
            if (!GlobalVariables.Outside)
                PB.rotationZ_Collider = PB.rotationZ_Collider + reaction * 2;
            else
                PB.rotationZ_Collider = PB.rotationZ_Collider - reaction * 2;
        }
    }

    public virtual void Main() { }
}

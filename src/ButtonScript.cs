/*
 * Makes a 3D object act as a press button, driven either by the mouse or by messages that carry a
 * button name. Start records the rest position and collider size. A press nudges the object by
 * PushValue along x or z, enlarges its collider and (re)adds the component named in BScriptOnDown.
 * A release or LastTouched restores the rest pose, plays a click and (re)adds the component named
 * in BScript. Update snaps the button back on any frame where Touched is false, so only the touch
 * path holds the pushed pose between frames.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonScript : MonoBehaviour
{
    public Vector3 origPosition;
    public Vector3 origSize;
    public BoxCollider BC;
    public bool Touched;
    public bool Activated;
    public string BScript;
    public string BScriptOnDown;
    public bool zAxis;
    /// <summary>
    /// Offset applied on press, in local units: with the default 0.1 and a rest x of 2, a pressed
    /// button sits at x 2.1.
    /// </summary>
    public float PushValue = 0.1f;

    public AudioClip ButtonS1;
    public AudioClip ButtonS2;

    void Start()
    {
        origPosition = transform.localPosition;
        // The collider must be a BoxCollider, because its size is scaled on press and restored on
        // release.
        BC = (BoxCollider)collider;
        origSize = BC.size;

        ButtonS2 = (AudioClip)Resources.Load("button-35", typeof(AudioClip));
        ButtonS1 = (AudioClip)Resources.Load("button-3", typeof(AudioClip));
    }

    void OnMouseExit()
    {
        if (!enabled) return;

        transform.localPosition = origPosition;
        BC.size = origSize;
    }
    void OnMouseOver()
    {

    }

    void OnMouseDown()
    {
        if (!enabled) return;

        // Restoring the rest pose first keeps repeated presses from stacking, so a (1,1,1)
        // collider becomes (1.5,1.5,1.5) and never 2.25.
        transform.localPosition = origPosition;
        BC.size = origSize;

        if (!zAxis)
            transform.localPosition = new Vector3(transform.localPosition.x + PushValue, transform.localPosition.y, transform.localPosition.z);
        else
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + PushValue);
        BC.size = BC.size * 1.5f;
        if (BScriptOnDown != string.Empty)
            if (!gameObject.GetComponent(BScriptOnDown))
                gameObject.AddComponent(BScriptOnDown);
            else
            {
                // Destroy takes effect at the end of the frame, so the old and new instances
                // briefly coexist, and the new instance runs its own Start, restarting the named
                // behaviour.
                Component.Destroy(gameObject.GetComponent(BScriptOnDown));
                gameObject.AddComponent(BScriptOnDown);
            }

    }

    void OnMouseUp()
    {
       // The click plays from a throwaway object placed at the main camera and parented to it, and
       // the object is removed once the clip's length has elapsed.
       GameObject ButtonSound = new GameObject("ButtonSound");
       ButtonSound.transform.position = Camera.main.transform.position;
       ButtonSound.transform.parent = Camera.main.transform;
       AudioSource ButtonSound1 = (AudioSource)ButtonSound.AddComponent(typeof(AudioSource));

       ButtonSound1.clip = ButtonS1;
       ButtonSound1.spread = 360f;
       ButtonSound1.dopplerLevel = 0;
       ButtonSound1.minDistance = 3;
       ButtonSound1.maxDistance = 100;
       ButtonSound1.volume = 1;
       ButtonSound1.loop = false;
       ButtonSound1.Play();

       Destroy(ButtonSound, ButtonSound1.clip.length);
       

        // This check comes after the sound, so a disabled button still clicks but neither moves
        // nor runs BScript.
        if (!enabled) return;

        transform.localPosition = origPosition;
        BC.size = origSize;
        if (BScript != string.Empty)
            if (!gameObject.GetComponent(BScript))
                gameObject.AddComponent(BScript);
            else
            {
                Component.Destroy(gameObject.GetComponent(BScript));
                gameObject.AddComponent(BScript);
            }
    }

    /// <summary>
    /// Each button that receives this compares the name with its own: the match is pushed and has
    /// Activated cleared, and all others drop Touched.
    /// </summary>
    void TouchedButton(string ButtonName)
    {
        if (ButtonName == transform.name)
        {
            Activated = false;
            Touched = true;

            transform.localPosition = origPosition;
            BC.size = origSize;

            if (!zAxis)
                transform.localPosition = new Vector3(transform.localPosition.x + PushValue, transform.localPosition.y, transform.localPosition.z);
            else
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + PushValue);
            BC.size = BC.size * 1.5f;
            if (BScriptOnDown != string.Empty)
                if (!gameObject.GetComponent(BScriptOnDown))
                    gameObject.AddComponent(BScriptOnDown);
                else
                {
                    Component.Destroy(gameObject.GetComponent(BScriptOnDown));
                    gameObject.AddComponent(BScriptOnDown);
                }
        }
        else
            Touched = false;
    }

    void NotTouched()
    {
        Touched = false;
    }

    void LastTouched(string LastTouchedObject)
    {
        Touched = false;
        // Activated latches so that one release fires BScript and the click once. It rearms only
        // when TouchedButton matches this button again.
        if (LastTouchedObject == transform.name && Activated == false)
        {

            Activated = true;
            transform.localPosition = origPosition;
            BC.size = origSize;
            if (BScript != string.Empty)
                if (!gameObject.GetComponent(BScript))
                    gameObject.AddComponent(BScript);
                else
                {
                    Component.Destroy(gameObject.GetComponent(BScript));
                    gameObject.AddComponent(BScript);
                }
            GameObject ButtonSound = new GameObject("ButtonSound");
            ButtonSound.transform.position = Camera.main.transform.position;
            ButtonSound.transform.parent = Camera.main.transform;
            AudioSource ButtonSound1 = (AudioSource)ButtonSound.AddComponent(typeof(AudioSource));

            ButtonSound1.clip = ButtonS1;
            ButtonSound1.spread = 360f;
            ButtonSound1.dopplerLevel = 0;
            ButtonSound1.minDistance = 3;
            ButtonSound1.maxDistance = 100;
            ButtonSound1.volume = 1;
            ButtonSound1.loop = false;
            ButtonSound1.Play();

            Destroy(ButtonSound, ButtonSound1.clip.length);
        }
    }

    void Update()
    {
        if (!Touched)
        {
            transform.localPosition = origPosition;
            BC.size = origSize;
        }
    }
}

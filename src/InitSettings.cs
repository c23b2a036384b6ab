/*
 * Coroutine that, seven frames after starting, reads the shared GlobalVariables component on the
 * GlobalGameVariables object and makes the settings screen match it. Each of the Particles,
 * Environment and Gyro flags that is false makes a pair of Off/On objects trade materials, while a
 * true flag leaves the scene as built. Volume, Vibrations and Visibility each move one slider
 * object onto the marker object whose name carries the matching value. Only the exact values 0,
 * 25, 50, 75 and 100 have a marker, and any other value leaves that slider where it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InitSettings : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so each yield return null hands control back
    /// for one frame; the settings are applied only after seven frames have gone by, and nothing is
    /// applied if this object is destroyed or its GameObject deactivated before then.
    /// </summary>
    public virtual IEnumerator Start()
    {
        // Wait seven frames before applying the settings
        for (int frame = 0; frame < 7; frame++)
        {
            yield return null;
        }

        //------------------------------------
        //Find the global script->
        //Switch models as needed->
        //Change volume settings->
        //Change vibration settings
        //------------------------------------
        GlobalVariables GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // If GlobalGameVariables is absent, the lookup just above throws and the coroutine ends
        // before any setting is shown; the same holds for every later Find whose object is
        // missing, leaving every setting after it unapplied.
        Debug.Log("InitSettings");
        //Particles
        if (GV.Particles == false)
        {
            // A false flag swaps the two renderers' materials through a temporary, so PartOff ends
            // up with what PartOn had and the reverse; running the swap a second time would put
            // them back, so the shown state matches the flag only when this runs once per scene
            // load.
            GameObject partOff = GameObject.Find("PartOff");
            GameObject partOn = GameObject.Find("PartOn");
            // Reading renderer.material gives that renderer its own material instance, so the swap
            // changes only these two objects and not others that share the asset.
            Material TemporaryMaterial = partOff.renderer.material;
            partOff.renderer.material = partOn.renderer.material;
            partOn.renderer.material = TemporaryMaterial;
        }

        //Environment
        if (GV.Environment == false)
        {
            // Same exchange for the Environment flag, using the EnvOff and EnvOn objects.
            GameObject envOff = GameObject.Find("EnvOff");
            GameObject envOn = GameObject.Find("EnvOn");
            Material TemporaryMaterial2 = envOff.renderer.material;
            envOff.renderer.material = envOn.renderer.material;
            envOn.renderer.material = TemporaryMaterial2;
        }
        //Gyroscope
        if (GV.Gyro == false)
        {
            // Same exchange for the Gyro flag, using GyrOff and GyrOn.
            GameObject GyrOff = GameObject.Find("GyrOff");
            GameObject GyrOn = GameObject.Find("GyrOn");
            Material TemporaryMaterial3 = GyrOff.renderer.material;
            GyrOff.renderer.material = GyrOn.renderer.material;
            GyrOn.renderer.material = TemporaryMaterial3;
        }

        //Volume
        GameObject VSlider = GameObject.Find("VOL_Slider");
        // The five ifs are separate tests rather than an else chain, but the value can equal at
        // most one of them, so at most one block runs; Volume 50 runs only the block that reads
        // Vol_50, and Volume 30 runs none, leaving VOL_Slider in its scene position.
        if (GV.Volume == 0)
        {
            // transform.position returns a copy of a Vector3 struct, so each axis is changed on a
            // local copy and written back; assigning position.x directly would not compile.
            float volume = GameObject.Find("Vol_0").transform.position.x;
            Vector3 VolumePosition = VSlider.transform.position;
            VolumePosition.x = volume;
            VSlider.transform.position = VolumePosition;

            // The y value is read from the marker's localPosition and written to the slider's
            // localPosition, so the two line up vertically in world space only if they share the
            // same parent.
            float cacheY = GameObject.Find("Vol_0").transform.localPosition.y;
            Vector3 VolumePositionY = VSlider.transform.localPosition;
            VolumePositionY.y = cacheY;
            VSlider.transform.localPosition = VolumePositionY;

            // z is copied in world space after the local y write; under a rotated or scaled parent
            // a local write can shift world x and z, so this order decides where the slider
            // finally sits.
            float zPos = GameObject.Find("Vol_0").transform.position.z;

            Vector3 VolumePositionZ = VSlider.transform.position;
            VolumePositionZ.z = zPos;
            VSlider.transform.position = VolumePositionZ;
        }

        // Volume 25 repeats the three-axis copy against the Vol_25 marker.
        if (GV.Volume == 25)
        {
            float volume2 = GameObject.Find("Vol_25").transform.position.x;
            Vector3 VolumePosition2 = VSlider.transform.position;
            VolumePosition2.x = volume2;
            VSlider.transform.position = VolumePosition2;

            float cacheY2 = GameObject.Find("Vol_25").transform.localPosition.y;
            Vector3 VolumePositionY2 = VSlider.transform.localPosition;
            VolumePositionY2.y = cacheY2;
            VSlider.transform.localPosition = VolumePositionY2;

            float zPos2 = GameObject.Find("Vol_25").transform.position.z;

            Vector3 VolumePositionZ2 = VSlider.transform.position;
            VolumePositionZ2.z = zPos2;
            VSlider.transform.position = VolumePositionZ2;
        }

        // Volume 50 uses the Vol_50 marker with the same order: world x, local y, world z.
        if (GV.Volume == 50)
        {
            float volume3 = GameObject.Find("Vol_50").transform.position.x;
            Vector3 VolumePosition3 = VSlider.transform.position;
            VolumePosition3.x = volume3;
            VSlider.transform.position = VolumePosition3;

            float cacheY3 = GameObject.Find("Vol_50").transform.localPosition.y;
            Vector3 VolumePositionY3 = VSlider.transform.localPosition;
            VolumePositionY3.y = cacheY3;
            VSlider.transform.localPosition = VolumePositionY3;

            float zPos3 = GameObject.Find("Vol_50").transform.position.z;

            Vector3 VolumePositionZ3 = VSlider.transform.position;
            VolumePositionZ3.z = zPos3;
            VSlider.transform.position = VolumePositionZ3;
        }

        // Volume 75 uses Vol_75.
        if (GV.Volume == 75)
        {
            float volume4 = GameObject.Find("Vol_75").transform.position.x;
            Vector3 VolumePosition4 = VSlider.transform.position;
            VolumePosition4.x = volume4;
            VSlider.transform.position = VolumePosition4;

            float cacheY4 = GameObject.Find("Vol_75").transform.localPosition.y;
            Vector3 VolumePositionY4 = VSlider.transform.localPosition;
            VolumePositionY4.y = cacheY4;
            VSlider.transform.localPosition = VolumePositionY4;

            float zPos4 = GameObject.Find("Vol_75").transform.position.z;

            Vector3 VolumePositionZ4 = VSlider.transform.position;
            VolumePositionZ4.z = zPos4;
            VSlider.transform.position = VolumePositionZ4;
        }

        // Volume 100 uses Vol_100; a Volume above 100 matches no block.
        if (GV.Volume == 100)
        {
            float volume5 = GameObject.Find("Vol_100").transform.position.x;
            Vector3 VolumePosition5 = VSlider.transform.position;
            VolumePosition5.x = volume5;
            VSlider.transform.position = VolumePosition5;

            float cacheY5 = GameObject.Find("Vol_100").transform.localPosition.y;
            Vector3 VolumePositionY5 = VSlider.transform.localPosition;
            VolumePositionY5.y = cacheY5;
            VSlider.transform.localPosition = VolumePositionY5;

            float zPos5 = GameObject.Find("Vol_100").transform.position.z;

            Vector3 VolumePositionZ5 = VSlider.transform.position;
            VolumePositionZ5.z = zPos5;
            VSlider.transform.position = VolumePositionZ5;
        }

        //Vibration
        GameObject VibSlider = GameObject.Find("VIB_Slider");
        // Vibrations follows the Volume pattern: VIB_Slider is moved onto whichever of Vib_0,
        // Vib_25, Vib_50, Vib_75 or Vib_100 matches the stored value exactly, and any other value
        // leaves it unmoved.
        if (GV.Vibrations == 0)
        {
            float vib = GameObject.Find("Vib_0").transform.position.x;
            Vector3 VibPosition = VibSlider.transform.position;
            VibPosition.x = vib;
            VibSlider.transform.position = VibPosition;

            // As with volume, y is copied in local space, so a Vib marker and VIB_Slider align
            // only if they share a parent.
            float cacheVY = GameObject.Find("Vib_0").transform.localPosition.y;
            Vector3 VibPositionY = VibSlider.transform.localPosition;
            VibPositionY.y = cacheVY;
            VibSlider.transform.localPosition = VibPositionY;

            float zVPos = GameObject.Find("Vib_0").transform.position.z;

            Vector3 VibPositionZ = VibSlider.transform.position;
            VibPositionZ.z = zVPos;
            VibSlider.transform.position = VibPositionZ;
        }

        // Vibrations 25 copies from Vib_25.
        if (GV.Vibrations == 25)
        {
            float vib2 = GameObject.Find("Vib_25").transform.position.x;
            Vector3 VibPosition2 = VibSlider.transform.position;
            VibPosition2.x = vib2;
            VibSlider.transform.position = VibPosition2;

            float cacheVY2 = GameObject.Find("Vib_25").transform.localPosition.y;
            Vector3 VibPositionY2 = VibSlider.transform.localPosition;
            VibPositionY2.y = cacheVY2;
            VibSlider.transform.localPosition = VibPositionY2;

            float zVPos2 = GameObject.Find("Vib_25").transform.position.z;

            Vector3 VibPositionZ2 = VibSlider.transform.position;
            VibPositionZ2.z = zVPos2;
            VibSlider.transform.position = VibPositionZ2;
        }

        // Vibrations 50 copies from Vib_50.
        if (GV.Vibrations == 50)
        {
            float vib3 = GameObject.Find("Vib_50").transform.position.x;
            Vector3 VibPosition3 = VibSlider.transform.position;
            VibPosition3.x = vib3;
            VibSlider.transform.position = VibPosition3;

            float cacheVY3 = GameObject.Find("Vib_50").transform.localPosition.y;
            Vector3 VibPositionY3 = VibSlider.transform.localPosition;
            VibPositionY3.y = cacheVY3;
            VibSlider.transform.localPosition = VibPositionY3;

            float zVPos3 = GameObject.Find("Vib_50").transform.position.z;

            Vector3 VibPositionZ3 = VibSlider.transform.position;
            VibPositionZ3.z = zVPos3;
            VibSlider.transform.position = VibPositionZ3;
        }

        // Vibrations 75 copies from Vib_75.
        if (GV.Vibrations == 75)
        {
            float vib4 = GameObject.Find("Vib_75").transform.position.x;
            Vector3 VibPosition4 = VibSlider.transform.position;
            VibPosition4.x = vib4;
            VibSlider.transform.position = VibPosition4;

            float cacheVY4 = GameObject.Find("Vib_75").transform.localPosition.y;
            Vector3 VibPositionY4 = VibSlider.transform.localPosition;
            VibPositionY4.y = cacheVY4;
            VibSlider.transform.localPosition = VibPositionY4;

            float zVPos4 = GameObject.Find("Vib_75").transform.position.z;

            Vector3 VibPositionZ4 = VibSlider.transform.position;
            VibPositionZ4.z = zVPos4;
            VibSlider.transform.position = VibPositionZ4;
        }

        // Vibrations 100 copies from Vib_100.
        if (GV.Vibrations == 100)
        {
            float vib5 = GameObject.Find("Vib_100").transform.position.x;
            Vector3 VibPosition5 = VibSlider.transform.position;
            VibPosition5.x = vib5;
            VibSlider.transform.position = VibPosition5;

            float cacheVY5 = GameObject.Find("Vib_100").transform.localPosition.y;
            Vector3 VibPositionY5 = VibSlider.transform.localPosition;
            VibPositionY5.y = cacheVY5;
            VibSlider.transform.localPosition = VibPositionY5;

            float zVPos5 = GameObject.Find("Vib_100").transform.position.z;

            Vector3 VibPositionZ5 = VibSlider.transform.position;
            VibPositionZ5.z = zVPos5;
            VibSlider.transform.position = VibPositionZ5;
        }

        //Visibility
        GameObject VIC = GameObject.Find("VIS_Slider");
        // Visibility moves VIS_Slider, held in VIC, onto Vis_0 through Vis_100 by the same rule;
        // it runs last, so a missing Vol or Vib marker for a matching value ends the coroutine
        // before this section runs.
        if (GV.Visibility == 0)
        {
            float vis = GameObject.Find("Vis_0").transform.position.x;
            Vector3 VisPosition = VIC.transform.position;
            VisPosition.x = vis;
            VIC.transform.position = VisPosition;

            float cacheVY6 = GameObject.Find("Vis_0").transform.localPosition.y;
            Vector3 VisPositionY = VIC.transform.localPosition;
            VisPositionY.y = cacheVY6;
            VIC.transform.localPosition = VisPositionY;

            float zVPos6 = GameObject.Find("Vis_0").transform.position.z;

            Vector3 VisPositionZ = VIC.transform.position;
            VisPositionZ.z = zVPos6;
            VIC.transform.position = VisPositionZ;
        }

        // Visibility 25 copies from Vis_25.
        if (GV.Visibility == 25)
        {
            float vis2 = GameObject.Find("Vis_25").transform.position.x;
            Vector3 VisPosition2 = VIC.transform.position;
            VisPosition2.x = vis2;
            VIC.transform.position = VisPosition2;

            float cacheVY7 = GameObject.Find("Vis_25").transform.localPosition.y;
            Vector3 VisPositionY2 = VIC.transform.localPosition;
            VisPositionY2.y = cacheVY7;
            VIC.transform.localPosition = VisPositionY2;

            float zVPos7 = GameObject.Find("Vis_25").transform.position.z;

            Vector3 VisPositionZ2 = VIC.transform.position;
            VisPositionZ2.z = zVPos7;
            VIC.transform.position = VisPositionZ2;
        }

        // Visibility 50 copies from Vis_50.
        if (GV.Visibility == 50)
        {
            float vis3 = GameObject.Find("Vis_50").transform.position.x;
            Vector3 VisPosition3 = VIC.transform.position;
            VisPosition3.x = vis3;
            VIC.transform.position = VisPosition3;

            float cacheVY8 = GameObject.Find("Vis_50").transform.localPosition.y;
            Vector3 VisPositionY3 = VIC.transform.localPosition;
            VisPositionY3.y = cacheVY8;
            VIC.transform.localPosition = VisPositionY3;

            float zVPos8 = GameObject.Find("Vis_50").transform.position.z;

            Vector3 VisPositionZ3 = VIC.transform.position;
            VisPositionZ3.z = zVPos8;
            VIC.transform.position = VisPositionZ3;
        }

        // Visibility 75 copies from Vis_75.
        if (GV.Visibility == 75)
        {
            float vis4 = GameObject.Find("Vis_75").transform.position.x;
            Vector3 VisPosition4 = VIC.transform.position;
            VisPosition4.x = vis4;
            VIC.transform.position = VisPosition4;

            float cacheVY9 = GameObject.Find("Vis_75").transform.localPosition.y;
            Vector3 VisPositionY4 = VIC.transform.localPosition;
            VisPositionY4.y = cacheVY9;
            VIC.transform.localPosition = VisPositionY4;

            float zVPos9 = GameObject.Find("Vis_75").transform.position.z;

            Vector3 VisPositionZ4 = VIC.transform.position;
            VisPositionZ4.z = zVPos9;
            VIC.transform.position = VisPositionZ4;
        }

        // Visibility 100 copies from Vis_100; any other value leaves VIS_Slider unmoved.
        if (GV.Visibility == 100)
        {
            float vis5 = GameObject.Find("Vis_100").transform.position.x;
            Vector3 VisPosition5 = VIC.transform.position;
            VisPosition5.x = vis5;
            VIC.transform.position = VisPosition5;

            float cacheVY10 = GameObject.Find("Vis_100").transform.localPosition.y;
            Vector3 VisPositionY5 = VIC.transform.localPosition;
            VisPositionY5.y = cacheVY10;
            VIC.transform.localPosition = VisPositionY5;

            float zVPos10 = GameObject.Find("Vis_100").transform.position.z;

            Vector3 VisPositionZ5 = VIC.transform.position;
            VisPositionZ5.z = zVPos10;
            VIC.transform.position = VisPositionZ5;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InitSettings : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        GlobalVariables GV = default(GlobalVariables);
        GameObject partOff = default(GameObject);
        GameObject partOn = default(GameObject);
        Material TemporaryMaterial = default(Material);
        GameObject envOff = default(GameObject);
        GameObject envOn = default(GameObject);
        Material TemporaryMaterial2 = default(Material);
        GameObject GyrOff = default(GameObject);
        GameObject GyrOn = default(GameObject);
        Material TemporaryMaterial3 = default(Material);
        GameObject VSlider = default(GameObject);
        float volume = default(float);
        Vector3 VolumePosition = default(Vector3);
        float cacheY = default(float);
        Vector3 VolumePositionY = default(Vector3);
        float zPos = default(float);
        Vector3 VolumePositionZ = default(Vector3);
        float volume2 = default(float);
        Vector3 VolumePosition2 = default(Vector3);
        float cacheY2 = default(float);
        Vector3 VolumePositionY2 = default(Vector3);
        float zPos2 = default(float);
        Vector3 VolumePositionZ2 = default(Vector3);
        float volume3 = default(float);
        Vector3 VolumePosition3 = default(Vector3);
        float cacheY3 = default(float);
        Vector3 VolumePositionY3 = default(Vector3);
        float zPos3 = default(float);
        Vector3 VolumePositionZ3 = default(Vector3);
        float volume4 = default(float);
        Vector3 VolumePosition4 = default(Vector3);
        float cacheY4 = default(float);
        Vector3 VolumePositionY4 = default(Vector3);
        float zPos4 = default(float);
        Vector3 VolumePositionZ4 = default(Vector3);
        float volume5 = default(float);
        Vector3 VolumePosition5 = default(Vector3);
        float cacheY5 = default(float);
        Vector3 VolumePositionY5 = default(Vector3);
        float zPos5 = default(float);
        Vector3 VolumePositionZ5 = default(Vector3);
        GameObject VibSlider = default(GameObject);
        float vib = default(float);
        Vector3 VibPosition = default(Vector3);
        float cacheVY = default(float);
        Vector3 VibPositionY = default(Vector3);
        float zVPos = default(float);
        Vector3 VibPositionZ = default(Vector3);
        float vib2 = default(float);
        Vector3 VibPosition2 = default(Vector3);
        float cacheVY2 = default(float);
        Vector3 VibPositionY2 = default(Vector3);
        float zVPos2 = default(float);
        Vector3 VibPositionZ2 = default(Vector3);
        float vib3 = default(float);
        Vector3 VibPosition3 = default(Vector3);
        float cacheVY3 = default(float);
        Vector3 VibPositionY3 = default(Vector3);
        float zVPos3 = default(float);
        Vector3 VibPositionZ3 = default(Vector3);
        float vib4 = default(float);
        Vector3 VibPosition4 = default(Vector3);
        float cacheVY4 = default(float);
        Vector3 VibPositionY4 = default(Vector3);
        float zVPos4 = default(float);
        Vector3 VibPositionZ4 = default(Vector3);
        float vib5 = default(float);
        Vector3 VibPosition5 = default(Vector3);
        float cacheVY5 = default(float);
        Vector3 VibPositionY5 = default(Vector3);
        float zVPos5 = default(float);
        Vector3 VibPositionZ5 = default(Vector3);
        GameObject VIC = default(GameObject);
        float vis = default(float);
        Vector3 VisPosition = default(Vector3);
        float cacheVY6 = default(float);
        Vector3 VisPositionY = default(Vector3);
        float zVPos6 = default(float);
        Vector3 VisPositionZ = default(Vector3);
        float vis2 = default(float);
        Vector3 VisPosition2 = default(Vector3);
        float cacheVY7 = default(float);
        Vector3 VisPositionY2 = default(Vector3);
        float zVPos7 = default(float);
        Vector3 VisPositionZ2 = default(Vector3);
        float vis3 = default(float);
        Vector3 VisPosition3 = default(Vector3);
        float cacheVY8 = default(float);
        Vector3 VisPositionY3 = default(Vector3);
        float zVPos8 = default(float);
        Vector3 VisPositionZ3 = default(Vector3);
        float vis4 = default(float);
        Vector3 VisPosition4 = default(Vector3);
        float cacheVY9 = default(float);
        Vector3 VisPositionY4 = default(Vector3);
        float zVPos9 = default(float);
        Vector3 VisPositionZ4 = default(Vector3);
        float vis5 = default(float);
        Vector3 VisPosition5 = default(Vector3);
        float cacheVY10 = default(float);
        Vector3 VisPositionY5 = default(Vector3);
        float zVPos10 = default(float);
        Vector3 VisPositionZ5 = default(Vector3);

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
        GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        Debug.Log("InitSettings");
        //Particles
        if (GV.Particles == false)
        {
            partOff = GameObject.Find("PartOff");
            partOn = GameObject.Find("PartOn");
            TemporaryMaterial = partOff.renderer.material;
            partOff.renderer.material = partOn.renderer.material;
            partOn.renderer.material = TemporaryMaterial;
        }

        //Environment
        if (GV.Environment == false)
        {
            envOff = GameObject.Find("EnvOff");
            envOn = GameObject.Find("EnvOn");
            TemporaryMaterial2 = envOff.renderer.material;
            envOff.renderer.material = envOn.renderer.material;
            envOn.renderer.material = TemporaryMaterial2;
        }
        //Gyroscope
        if (GV.Gyro == false)
        {
            GyrOff = GameObject.Find("GyrOff");
            GyrOn = GameObject.Find("GyrOn");
            TemporaryMaterial3 = GyrOff.renderer.material;
            GyrOff.renderer.material = GyrOn.renderer.material;
            GyrOn.renderer.material = TemporaryMaterial3;
        }

        //Volume
        VSlider = GameObject.Find("VOL_Slider");
        if (GV.Volume == 0)
        {
            volume = GameObject.Find("Vol_0").transform.position.x;
            VolumePosition = VSlider.transform.position;
            VolumePosition.x = volume;
            VSlider.transform.position = VolumePosition;

            cacheY = GameObject.Find("Vol_0").transform.localPosition.y;
            VolumePositionY = VSlider.transform.localPosition;
            VolumePositionY.y = cacheY;
            VSlider.transform.localPosition = VolumePositionY;

            zPos = GameObject.Find("Vol_0").transform.position.z;

            VolumePositionZ = VSlider.transform.position;
            VolumePositionZ.z = zPos;
            VSlider.transform.position = VolumePositionZ;
        }

        if (GV.Volume == 25)
        {
            volume2 = GameObject.Find("Vol_25").transform.position.x;
            VolumePosition2 = VSlider.transform.position;
            VolumePosition2.x = volume2;
            VSlider.transform.position = VolumePosition2;

            cacheY2 = GameObject.Find("Vol_25").transform.localPosition.y;
            VolumePositionY2 = VSlider.transform.localPosition;
            VolumePositionY2.y = cacheY2;
            VSlider.transform.localPosition = VolumePositionY2;

            zPos2 = GameObject.Find("Vol_25").transform.position.z;

            VolumePositionZ2 = VSlider.transform.position;
            VolumePositionZ2.z = zPos2;
            VSlider.transform.position = VolumePositionZ2;
        }

        if (GV.Volume == 50)
        {
            volume3 = GameObject.Find("Vol_50").transform.position.x;
            VolumePosition3 = VSlider.transform.position;
            VolumePosition3.x = volume3;
            VSlider.transform.position = VolumePosition3;

            cacheY3 = GameObject.Find("Vol_50").transform.localPosition.y;
            VolumePositionY3 = VSlider.transform.localPosition;
            VolumePositionY3.y = cacheY3;
            VSlider.transform.localPosition = VolumePositionY3;

            zPos3 = GameObject.Find("Vol_50").transform.position.z;

            VolumePositionZ3 = VSlider.transform.position;
            VolumePositionZ3.z = zPos3;
            VSlider.transform.position = VolumePositionZ3;
        }

        if (GV.Volume == 75)
        {
            volume4 = GameObject.Find("Vol_75").transform.position.x;
            VolumePosition4 = VSlider.transform.position;
            VolumePosition4.x = volume4;
            VSlider.transform.position = VolumePosition4;

            cacheY4 = GameObject.Find("Vol_75").transform.localPosition.y;
            VolumePositionY4 = VSlider.transform.localPosition;
            VolumePositionY4.y = cacheY4;
            VSlider.transform.localPosition = VolumePositionY4;

            zPos4 = GameObject.Find("Vol_75").transform.position.z;

            VolumePositionZ4 = VSlider.transform.position;
            VolumePositionZ4.z = zPos4;
            VSlider.transform.position = VolumePositionZ4;
        }

        if (GV.Volume == 100)
        {
            volume5 = GameObject.Find("Vol_100").transform.position.x;
            VolumePosition5 = VSlider.transform.position;
            VolumePosition5.x = volume5;
            VSlider.transform.position = VolumePosition5;

            cacheY5 = GameObject.Find("Vol_100").transform.localPosition.y;
            VolumePositionY5 = VSlider.transform.localPosition;
            VolumePositionY5.y = cacheY5;
            VSlider.transform.localPosition = VolumePositionY5;

            zPos5 = GameObject.Find("Vol_100").transform.position.z;

            VolumePositionZ5 = VSlider.transform.position;
            VolumePositionZ5.z = zPos5;
            VSlider.transform.position = VolumePositionZ5;
        }

        //Vibration
        VibSlider = GameObject.Find("VIB_Slider");
        if (GV.Vibrations == 0)
        {
            vib = GameObject.Find("Vib_0").transform.position.x;
            VibPosition = VibSlider.transform.position;
            VibPosition.x = vib;
            VibSlider.transform.position = VibPosition;

            cacheVY = GameObject.Find("Vib_0").transform.localPosition.y;
            VibPositionY = VibSlider.transform.localPosition;
            VibPositionY.y = cacheVY;
            VibSlider.transform.localPosition = VibPositionY;

            zVPos = GameObject.Find("Vib_0").transform.position.z;

            VibPositionZ = VibSlider.transform.position;
            VibPositionZ.z = zVPos;
            VibSlider.transform.position = VibPositionZ;
        }

        if (GV.Vibrations == 25)
        {
            vib2 = GameObject.Find("Vib_25").transform.position.x;
            VibPosition2 = VibSlider.transform.position;
            VibPosition2.x = vib2;
            VibSlider.transform.position = VibPosition2;

            cacheVY2 = GameObject.Find("Vib_25").transform.localPosition.y;
            VibPositionY2 = VibSlider.transform.localPosition;
            VibPositionY2.y = cacheVY2;
            VibSlider.transform.localPosition = VibPositionY2;

            zVPos2 = GameObject.Find("Vib_25").transform.position.z;

            VibPositionZ2 = VibSlider.transform.position;
            VibPositionZ2.z = zVPos2;
            VibSlider.transform.position = VibPositionZ2;
        }

        if (GV.Vibrations == 50)
        {
            vib3 = GameObject.Find("Vib_50").transform.position.x;
            VibPosition3 = VibSlider.transform.position;
            VibPosition3.x = vib3;
            VibSlider.transform.position = VibPosition3;

            cacheVY3 = GameObject.Find("Vib_50").transform.localPosition.y;
            VibPositionY3 = VibSlider.transform.localPosition;
            VibPositionY3.y = cacheVY3;
            VibSlider.transform.localPosition = VibPositionY3;

            zVPos3 = GameObject.Find("Vib_50").transform.position.z;

            VibPositionZ3 = VibSlider.transform.position;
            VibPositionZ3.z = zVPos3;
            VibSlider.transform.position = VibPositionZ3;
        }

        if (GV.Vibrations == 75)
        {
            vib4 = GameObject.Find("Vib_75").transform.position.x;
            VibPosition4 = VibSlider.transform.position;
            VibPosition4.x = vib4;
            VibSlider.transform.position = VibPosition4;

            cacheVY4 = GameObject.Find("Vib_75").transform.localPosition.y;
            VibPositionY4 = VibSlider.transform.localPosition;
            VibPositionY4.y = cacheVY4;
            VibSlider.transform.localPosition = VibPositionY4;

            zVPos4 = GameObject.Find("Vib_75").transform.position.z;

            VibPositionZ4 = VibSlider.transform.position;
            VibPositionZ4.z = zVPos4;
            VibSlider.transform.position = VibPositionZ4;
        }

        if (GV.Vibrations == 100)
        {
            vib5 = GameObject.Find("Vib_100").transform.position.x;
            VibPosition5 = VibSlider.transform.position;
            VibPosition5.x = vib5;
            VibSlider.transform.position = VibPosition5;

            cacheVY5 = GameObject.Find("Vib_100").transform.localPosition.y;
            VibPositionY5 = VibSlider.transform.localPosition;
            VibPositionY5.y = cacheVY5;
            VibSlider.transform.localPosition = VibPositionY5;

            zVPos5 = GameObject.Find("Vib_100").transform.position.z;

            VibPositionZ5 = VibSlider.transform.position;
            VibPositionZ5.z = zVPos5;
            VibSlider.transform.position = VibPositionZ5;
        }

        //Visibility
        VIC = GameObject.Find("VIS_Slider");
        if (GV.Visibility == 0)
        {
            vis = GameObject.Find("Vis_0").transform.position.x;
            VisPosition = VIC.transform.position;
            VisPosition.x = vis;
            VIC.transform.position = VisPosition;

            cacheVY6 = GameObject.Find("Vis_0").transform.localPosition.y;
            VisPositionY = VIC.transform.localPosition;
            VisPositionY.y = cacheVY6;
            VIC.transform.localPosition = VisPositionY;

            zVPos6 = GameObject.Find("Vis_0").transform.position.z;

            VisPositionZ = VIC.transform.position;
            VisPositionZ.z = zVPos6;
            VIC.transform.position = VisPositionZ;
        }

        if (GV.Visibility == 25)
        {
            vis2 = GameObject.Find("Vis_25").transform.position.x;
            VisPosition2 = VIC.transform.position;
            VisPosition2.x = vis2;
            VIC.transform.position = VisPosition2;

            cacheVY7 = GameObject.Find("Vis_25").transform.localPosition.y;
            VisPositionY2 = VIC.transform.localPosition;
            VisPositionY2.y = cacheVY7;
            VIC.transform.localPosition = VisPositionY2;

            zVPos7 = GameObject.Find("Vis_25").transform.position.z;

            VisPositionZ2 = VIC.transform.position;
            VisPositionZ2.z = zVPos7;
            VIC.transform.position = VisPositionZ2;
        }

        if (GV.Visibility == 50)
        {
            vis3 = GameObject.Find("Vis_50").transform.position.x;
            VisPosition3 = VIC.transform.position;
            VisPosition3.x = vis3;
            VIC.transform.position = VisPosition3;

            cacheVY8 = GameObject.Find("Vis_50").transform.localPosition.y;
            VisPositionY3 = VIC.transform.localPosition;
            VisPositionY3.y = cacheVY8;
            VIC.transform.localPosition = VisPositionY3;

            zVPos8 = GameObject.Find("Vis_50").transform.position.z;

            VisPositionZ3 = VIC.transform.position;
            VisPositionZ3.z = zVPos8;
            VIC.transform.position = VisPositionZ3;
        }

        if (GV.Visibility == 75)
        {
            vis4 = GameObject.Find("Vis_75").transform.position.x;
            VisPosition4 = VIC.transform.position;
            VisPosition4.x = vis4;
            VIC.transform.position = VisPosition4;

            cacheVY9 = GameObject.Find("Vis_75").transform.localPosition.y;
            VisPositionY4 = VIC.transform.localPosition;
            VisPositionY4.y = cacheVY9;
            VIC.transform.localPosition = VisPositionY4;

            zVPos9 = GameObject.Find("Vis_75").transform.position.z;

            VisPositionZ4 = VIC.transform.position;
            VisPositionZ4.z = zVPos9;
            VIC.transform.position = VisPositionZ4;
        }

        if (GV.Visibility == 100)
        {
            vis5 = GameObject.Find("Vis_100").transform.position.x;
            VisPosition5 = VIC.transform.position;
            VisPosition5.x = vis5;
            VIC.transform.position = VisPosition5;

            cacheVY10 = GameObject.Find("Vis_100").transform.localPosition.y;
            VisPositionY5 = VIC.transform.localPosition;
            VisPositionY5.y = cacheVY10;
            VIC.transform.localPosition = VisPositionY5;

            zVPos10 = GameObject.Find("Vis_100").transform.position.z;

            VisPositionZ5 = VIC.transform.position;
            VisPositionZ5.z = zVPos10;
            VIC.transform.position = VisPositionZ5;
        }
    }
}

/*
 * Eases the camera toward whichever transform LookAtObj names and handles the Back input that
 * returns to the main menu. FixedUpdate moves position and rotation 5% of the remaining gap per
 * step and raises inPlace once within 0.1 units. Views change by repointing LookAtObj, as
 * MainMenuRoot does. MainMenuRoot first saves settings and race records through SaveGame, then
 * tears down submenus, reuses or rebuilds MainMenu on the camera and aims the camera back at
 * ViewPoint_Main. It depends on several scene objects found by name and tag.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCamera : MonoBehaviour
{
    /// <summary>
    /// Target pose, dereferenced every fixed step, so it must be assigned before the first
    /// FixedUpdate.
    /// </summary>
    public Transform LookAtObj;
    /// <summary>
    /// True only on steps that end within 0.1 units of the target, and cleared at the start of
    /// every step.
    /// </summary>
    public bool inPlace;
    /// <summary>
    /// Latch so that holding Back triggers MainMenuRoot once. It clears only when the axis reads
    /// exactly 0.
    /// </summary>
    public bool Pressed;

    void FixedUpdate()
    {
        inPlace = false;
        // Each fixed step closes 5% of the gap, so the distance shrinks by a factor of 0.95 per
        // step: from 10 units it takes about 90 steps to fall under 0.1, regardless of frame rate.
        transform.position = Vector3.Lerp(transform.position, LookAtObj.position, 0.05f);
        transform.rotation = Quaternion.Lerp(transform.rotation, LookAtObj.rotation, 0.05f);

        if (Vector3.Distance(transform.position, LookAtObj.position) < 0.1f)
            inPlace = true;

        // The axis must read exactly 1. Analog values between 0 and 1 neither trigger the menu nor
        // rearm the latch.
        if (Input.GetAxis("Back") == 1 && !Pressed)
        {
            MainMenuRoot();
            Pressed = true;
        }
        if (Input.GetAxis("Back") == 0)
            Pressed = false;
    }

    void MainMenuRoot()
    {
        // SaveGame also clears the server, single-player and shield mode flags, so returning to
        // the menu ends those modes.
        SaveGame();
        GameObject.Find("CreditsNames").transform.localScale = new Vector3(1, 1, 1);

        ShowRaces OtherScoreBoard = (ShowRaces)GameObject.Find("SingleRaces").GetComponent("ShowRaces");
        // ShowRaces and ShowSettings are switched off through their own enable field rather than
        // removed.
        OtherScoreBoard.enable = false;

        ShowSettings OtherOptionsBoard = (ShowSettings)GameObject.Find("SettingsMenu").GetComponent("ShowSettings");
        OtherOptionsBoard.enable = false;

        GameObject[] BikeParts = GameObject.FindGameObjectsWithTag("BikeParts");
        foreach (GameObject BikePart in BikeParts)
        {
            // DontRequireReceiver lets parts without HideGlass or HideEngine handlers ignore the
            // message without logging an error.
            BikePart.SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            BikePart.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }

        // Submenus are optional, and each is destroyed only when found by name, so reaching the
        // main menu from any of them leaves none behind.
        if (GameObject.Find("MultiplayerMenu"))
            Destroy(GameObject.Find("MultiplayerMenu"));

        if (GameObject.Find("TrackMenu"))
            Destroy(GameObject.Find("TrackMenu"));

        if (GameObject.Find("TrackSettings"))
            Destroy(GameObject.Find("TrackSettings"));

        if (GameObject.Find("TunningMenu"))
            Destroy(GameObject.Find("TunningMenu"));

        if (GameObject.Find("GameType"))
            Destroy(GameObject.Find("GameType"));

        // CreditsNames is hidden by collapsing its x scale to 0, and Credits restores it to 1.
        GameObject.Find("CreditsNames").transform.localScale = new Vector3(0, 1, 1);

        LookAtObj = GameObject.Find("ViewPoint_Main").transform;
        GameObject Main = GameObject.Find("MainMenu");

        // The menu is reused if it still exists and otherwise loaded from Resources. Either way it
        // is placed at the camera's pose and parented to the camera.
        if (!Main)
            Main = Instantiate(Resources.Load("MainMenu")) as GameObject;
        Main.transform.position = Camera.main.transform.position;
        Main.transform.rotation = Camera.main.transform.rotation;
        Main.transform.parent = Camera.main.transform;
        Main.transform.localScale = new Vector3(1, 1, 1);
        // Instantiate names the copy with a "(Clone)" suffix, and renaming it keeps later
        // GameObject.Find("MainMenu") lookups, such as the one in Credits, working.
        Main.name = "MainMenu";

        // Stops any camera animation, such as the one Credits plays, before the view eases back to
        // ViewPoint_Main.
        Camera.main.transform.animation.Stop();
        PhoneButtons ButtonManager = (PhoneButtons)GameObject.Find("ButtonManager").GetComponent("PhoneButtons");
        // Resets the button manager's remembered touch target to the literal name "empty".
        ButtonManager.LastTouchedObject = "empty";
        MainCamera MainCameraScript = (MainCamera)Camera.main.GetComponent("MainCamera");
        MainCameraScript.LookAtObj = GameObject.Find("ViewPoint_Main").transform;

        GameObject[] Texts = GameObject.FindGameObjectsWithTag("Texts");
        foreach (GameObject Text in Texts)
            Text.SendMessage("HideText", SendMessageOptions.DontRequireReceiver);
    }

    void SaveGame()
    {
        Debug.Log("Saving");
        // Objects named GlobalGameVariables and RaceStats must exist, or this lookup or the
        // RaceStats lookup throws a NullReferenceException.
        GlobalVariables GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");


        // PlayedTimes counts calls to SaveGame, that is, returns to the main menu, and is
        // persisted below.
        GlobalVariables.PlayedTimes += 1;
        GlobalVariables.Server = false;
        GlobalVariables.SinglePlayer = false;
        GlobalVariables.PassShieldMode = false;
        GlobalVariables.SpeedShieldMode = false;
        GlobalVariables.HardCoreMode = false;

        // Keys equal the field names. Bools are stored as 1 or 0 because PlayerPrefs has no
        // boolean type, and any new setting needs its own line here.
        PlayerPrefs.SetString("PlayerName", GlobalVariables.PlayerName);
        PlayerPrefs.SetString("remoteIP", GlobalVariables.remoteIP);
        PlayerPrefs.SetInt("remotePort", GlobalVariables.remotePort);
        PlayerPrefs.SetInt("Visibility", GlobalVariables.Visibility);
        PlayerPrefs.SetInt("Vibrations", GlobalVariables.Vibrations);
        PlayerPrefs.SetInt("Particles", GlobalVariables.Particles == true ? 1 : 0);
        PlayerPrefs.SetInt("Environment", GlobalVariables.Environment == true ? 1 : 0);
        PlayerPrefs.SetInt("Gyro", GlobalVariables.Gyro == true ? 1 : 0);
        PlayerPrefs.SetInt("Volume", GlobalVariables.Volume);
        PlayerPrefs.SetInt("SelectedTrack", GlobalVariables.SelectedTrack);
        PlayerPrefs.SetInt("Credits", GlobalVariables.Credits);
        PlayerPrefs.SetInt("JetType", GlobalVariables.JetType);
        PlayerPrefs.SetInt("CoolingType", GlobalVariables.CoolingType);
        PlayerPrefs.SetInt("NebType", GlobalVariables.NebType);
        PlayerPrefs.SetInt("PowerCellType", GlobalVariables.PowerCellType);
        PlayerPrefs.SetInt("TailType", GlobalVariables.TailType);
        PlayerPrefs.SetInt("UpWingsType", GlobalVariables.UpWingsType);
        PlayerPrefs.SetInt("WingsType", GlobalVariables.WingsType);
        PlayerPrefs.SetInt("StabilizerType", GlobalVariables.StabilizerType);
        PlayerPrefs.SetInt("GlassType", GlobalVariables.GlassType);
        PlayerPrefs.SetInt("TrackUnlocked", GlobalVariables.TrackUnlocked);
        PlayerPrefs.SetInt("PlayedTimes", GlobalVariables.PlayedTimes);
        PlayerPrefs.SetInt("mpWelcome", GlobalVariables.mpWelcome == true ? 1 : 0);

        // Color channels are whole numbers written by the color scripts, for example 0/0/1 after
        // the blue choice.
        PlayerPrefs.SetInt("ColorRed", GlobalVariables.ColorRed);
        PlayerPrefs.SetInt("ColorGreen", GlobalVariables.ColorGreen);
        PlayerPrefs.SetInt("ColorBlue", GlobalVariables.ColorBlue);

        // The records are 18 groups of four strings (Best, Place, Clean and Top), one group per
        // key prefix, each stored under a key equal to its field name.
        RaceStats RaceStats = (RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats");

        PlayerPrefs.SetString("CQ_Best", RaceStats.CQ_Best);
        PlayerPrefs.SetString("CQ_Place", RaceStats.CQ_Place);
        PlayerPrefs.SetString("CQ_Clean", RaceStats.CQ_Clean);
        PlayerPrefs.SetString("CQ_Top", RaceStats.CQ_Top);

        PlayerPrefs.SetString("CS_Best", RaceStats.CS_Best);
        PlayerPrefs.SetString("CS_Place", RaceStats.CS_Place);
        PlayerPrefs.SetString("CS_Clean", RaceStats.CS_Clean);
        PlayerPrefs.SetString("CS_Top", RaceStats.CS_Top);

        PlayerPrefs.SetString("CF_Best", RaceStats.CF_Best);
        PlayerPrefs.SetString("CF_Place", RaceStats.CF_Place);
        PlayerPrefs.SetString("CF_Clean", RaceStats.CF_Clean);
        PlayerPrefs.SetString("CF_Top", RaceStats.CF_Top);

        PlayerPrefs.SetString("SQ_Best", RaceStats.SQ_Best);
        PlayerPrefs.SetString("SQ_Place", RaceStats.SQ_Place);
        PlayerPrefs.SetString("SQ_Clean", RaceStats.SQ_Clean);
        PlayerPrefs.SetString("SQ_Top", RaceStats.SQ_Top);

        PlayerPrefs.SetString("SS_Best", RaceStats.SS_Best);
        PlayerPrefs.SetString("SS_Place", RaceStats.SS_Place);
        PlayerPrefs.SetString("SS_Clean", RaceStats.SS_Clean);
        PlayerPrefs.SetString("SS_Top", RaceStats.SS_Top);

        PlayerPrefs.SetString("SF_Best", RaceStats.SF_Best);
        PlayerPrefs.SetString("SF_Place", RaceStats.SF_Place);
        PlayerPrefs.SetString("SF_Clean", RaceStats.SF_Clean);
        PlayerPrefs.SetString("SF_Top", RaceStats.SF_Top);

        PlayerPrefs.SetString("WQ_Best", RaceStats.WQ_Best);
        PlayerPrefs.SetString("WQ_Place", RaceStats.WQ_Place);
        PlayerPrefs.SetString("WQ_Clean", RaceStats.WQ_Clean);
        PlayerPrefs.SetString("WQ_Top", RaceStats.WQ_Top);

        PlayerPrefs.SetString("WS_Best", RaceStats.WS_Best);
        PlayerPrefs.SetString("WS_Place", RaceStats.WS_Place);
        PlayerPrefs.SetString("WS_Clean", RaceStats.WS_Clean);
        PlayerPrefs.SetString("WS_Top", RaceStats.WS_Top);

        PlayerPrefs.SetString("WF_Best", RaceStats.WF_Best);
        PlayerPrefs.SetString("WF_Place", RaceStats.WF_Place);
        PlayerPrefs.SetString("WF_Clean", RaceStats.WF_Clean);
        PlayerPrefs.SetString("WF_Top", RaceStats.WF_Top);

        PlayerPrefs.SetString("IQ_Best", RaceStats.IQ_Best);
        PlayerPrefs.SetString("IQ_Place", RaceStats.IQ_Place);
        PlayerPrefs.SetString("IQ_Clean", RaceStats.IQ_Clean);
        PlayerPrefs.SetString("IQ_Top", RaceStats.IQ_Top);

        PlayerPrefs.SetString("IS_Best", RaceStats.IS_Best);
        PlayerPrefs.SetString("IS_Place", RaceStats.IS_Place);
        PlayerPrefs.SetString("IS_Clean", RaceStats.IS_Clean);
        PlayerPrefs.SetString("IS_Top", RaceStats.IS_Top);

        PlayerPrefs.SetString("IF_Best", RaceStats.IF_Best);
        PlayerPrefs.SetString("IF_Place", RaceStats.IF_Place);
        PlayerPrefs.SetString("IF_Clean", RaceStats.IF_Clean);
        PlayerPrefs.SetString("IF_Top", RaceStats.IF_Top);

        PlayerPrefs.SetString("JQ_Best", RaceStats.JQ_Best);
        PlayerPrefs.SetString("JQ_Place", RaceStats.JQ_Place);
        PlayerPrefs.SetString("JQ_Clean", RaceStats.JQ_Clean);
        PlayerPrefs.SetString("JQ_Top", RaceStats.JQ_Top);

        PlayerPrefs.SetString("JS_Best", RaceStats.JS_Best);
        PlayerPrefs.SetString("JS_Place", RaceStats.JS_Place);
        PlayerPrefs.SetString("JS_Clean", RaceStats.JS_Clean);
        PlayerPrefs.SetString("JS_Top", RaceStats.JS_Top);

        PlayerPrefs.SetString("JF_Best", RaceStats.JF_Best);
        PlayerPrefs.SetString("JF_Place", RaceStats.JF_Place);
        PlayerPrefs.SetString("JF_Clean", RaceStats.JF_Clean);
        PlayerPrefs.SetString("JF_Top", RaceStats.JF_Top);

        PlayerPrefs.SetString("CoQ_Best", RaceStats.CoQ_Best);
        PlayerPrefs.SetString("CoQ_Place", RaceStats.CoQ_Place);
        PlayerPrefs.SetString("CoQ_Clean", RaceStats.CoQ_Clean);
        PlayerPrefs.SetString("CoQ_Top", RaceStats.CoQ_Top);

        PlayerPrefs.SetString("CoS_Best", RaceStats.CoS_Best);
        PlayerPrefs.SetString("CoS_Place", RaceStats.CoS_Place);
        PlayerPrefs.SetString("CoS_Clean", RaceStats.CoS_Clean);
        PlayerPrefs.SetString("CoS_Top", RaceStats.CoS_Top);

        PlayerPrefs.SetString("CoF_Best", RaceStats.CoF_Best);
        PlayerPrefs.SetString("CoF_Place", RaceStats.CoF_Place);
        PlayerPrefs.SetString("CoF_Clean", RaceStats.CoF_Clean);
        PlayerPrefs.SetString("CoF_Top", RaceStats.CoF_Top);
    }
}

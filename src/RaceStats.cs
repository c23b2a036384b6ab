/*
 * Holds four display strings for each of 18 tracks: best time, place, clean status and top value,
 * all starting as placeholder text. Start keeps a single copy alive across scene loads. PlaceOf
 * reads a place by its 1-based track number.
 */
using UnityEngine;
using System;

[Serializable]
public class RaceStats : MonoBehaviour {

    /// <summary>
    /// Each row is one track, and its four columns always follow the Best, Place, Clean, Top order.
    /// ResetGame writes PlayerPrefs keys with these same names and the same default values.
    /// </summary>
    public string	CQ_Best,	CQ_Place,	CQ_Clean,	CQ_Top;
    public string	CS_Best,	CS_Place,	CS_Clean,   CS_Top;
    public string	CF_Best,	CF_Place,	CF_Clean,	CF_Top;
    public string	SQ_Best,	SQ_Place,	SQ_Clean, 	SQ_Top;
    public string	SS_Best,	SS_Place,	SS_Clean, 	SS_Top;
    public string	SF_Best,	SF_Place,	SF_Clean, 	SF_Top;
    public string	WQ_Best,	WQ_Place,	WQ_Clean, 	WQ_Top;
    public string	WS_Best,	WS_Place,	WS_Clean, 	WS_Top;
    public string	WF_Best,	WF_Place,	WF_Clean, 	WF_Top;
    public string	IQ_Best,	IQ_Place,	IQ_Clean, 	IQ_Top;
    public string	IS_Best,	IS_Place,	IS_Clean, 	IS_Top;
    public string	IF_Best,	IF_Place,	IF_Clean, 	IF_Top;
    public string	JQ_Best,	JQ_Place,	JQ_Clean, 	JQ_Top;
    public string	JS_Best,	JS_Place,	JS_Clean, 	JS_Top;
    public string	JF_Best,	JF_Place,	JF_Clean, 	JF_Top;
    public string	CoQ_Best,	CoQ_Place,	CoQ_Clean,	CoQ_Top;
    public string	CoS_Best,	CoS_Place,	CoS_Clean,  CoS_Top;
    public string	CoF_Best,	CoF_Place,	CoF_Clean,	CoF_Top;

	// Use this for initialization
	public virtual void Start () {

        // DontDestroyOnLoad keeps this object across scene loads, so it can be found again after a
        // scene change.
        DontDestroyOnLoad(this.transform.gameObject);
        // Renaming to Temp first stops the Find below from matching this object itself. A hit
        // therefore means an earlier RaceStats already exists, and this newer copy is destroyed.
        this.name = "Temp";

        GameObject go = null;
        go = GameObject.Find("RaceStats");

        if (go != null) Destroy(this.gameObject);

        this.name = "RaceStats";
	}

    /// <summary>
    /// Sets every track to its not-yet-raced state: time 0:00.00, place N/A, Not Performed and top
    /// ?.
    /// </summary>
    public RaceStats() {
        CQ_Best = "0:00.00"; CQ_Place = "N/A"; CQ_Clean = "Not Performed"; CQ_Top = "?";
        CS_Best = "0:00.00"; CS_Place = "N/A"; CS_Clean = "Not Performed"; CS_Top = "?";
        CF_Best = "0:00.00"; CF_Place = "N/A"; CF_Clean = "Not Performed"; CF_Top = "?";
        SQ_Best = "0:00.00"; SQ_Place = "N/A"; SQ_Clean = "Not Performed"; SQ_Top = "?";
        SS_Best = "0:00.00"; SS_Place = "N/A"; SS_Clean = "Not Performed"; SS_Top = "?";
        SF_Best = "0:00.00"; SF_Place = "N/A"; SF_Clean = "Not Performed"; SF_Top = "?";
        WQ_Best = "0:00.00"; WQ_Place = "N/A"; WQ_Clean = "Not Performed"; WQ_Top = "?";
        WS_Best = "0:00.00"; WS_Place = "N/A"; WS_Clean = "Not Performed"; WS_Top = "?";
        WF_Best = "0:00.00"; WF_Place = "N/A"; WF_Clean = "Not Performed"; WF_Top = "?";
        IQ_Best = "0:00.00"; IQ_Place = "N/A"; IQ_Clean = "Not Performed"; IQ_Top = "?";
        IS_Best = "0:00.00"; IS_Place = "N/A"; IS_Clean = "Not Performed"; IS_Top = "?";
        IF_Best = "0:00.00"; IF_Place = "N/A"; IF_Clean = "Not Performed"; IF_Top = "?";
        JQ_Best = "0:00.00"; JQ_Place = "N/A"; JQ_Clean = "Not Performed"; JQ_Top = "?";
        JS_Best = "0:00.00"; JS_Place = "N/A"; JS_Clean = "Not Performed"; JS_Top = "?";
        JF_Best = "0:00.00"; JF_Place = "N/A"; JF_Clean = "Not Performed"; JF_Top = "?";
        CoQ_Best = "0:00.00"; CoQ_Place = "N/A"; CoQ_Clean = "Not Performed"; CoQ_Top = "?";
        CoS_Best = "0:00.00"; CoS_Place = "N/A"; CoS_Clean = "Not Performed"; CoS_Top = "?";
        CoF_Best = "0:00.00"; CoF_Place = "N/A"; CoF_Clean = "Not Performed"; CoF_Top = "?";
    }

    // The best place recorded for track 1 to 18 (in InitSingleTrack.SwitchTracks' order).
    public virtual string PlaceOf(int track) {
        // Builds the array in track order and indexes it with track - 1, so track 1 gives CQ_Place
        // and track 18 gives CoF_Place. A track of 0 or above 18 throws IndexOutOfRangeException.
        return new string[] { CQ_Place, CS_Place, CF_Place, SQ_Place, SS_Place, SF_Place, WQ_Place, WS_Place, WF_Place,
            IQ_Place, IS_Place, IF_Place, JQ_Place, JS_Place, JF_Place, CoQ_Place, CoS_Place, CoF_Place }[track - 1];
    }

    public virtual void Main () {
    }
}

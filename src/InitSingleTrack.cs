/*
 * Shows which track is selected on a single-track screen and the medal earned on it. Start caches
 * the GlobalVariables component and calls ShowTrack, which first lets SwitchTracks shift every
 * SPTracks-tagged object 2000 units along x and bring back only the one named for
 * GV.SelectedTrack, with the matching backdrop texture on SP_TrackBack. It then hides the
 * TrackState object and re-enables it, tinted, only when the track's recorded place starts with 1,
 * 2 or 3. GV must be set before ShowTrack or SwitchTracks is called.
 */
using System;
using UnityEngine;

[Serializable]
public class InitSingleTrack : MonoBehaviour
{
    /// <summary>
    /// Backdrop textures, one per group of three tracks: Map1 for SelectedTrack 1 to 3, Map2 for 4
    /// to 6, and so on up to Map6 for 16 to 18.
    /// </summary>
    public Texture Map1;
    public Texture Map2;
    public Texture Map3;
    public Texture Map4;
    public Texture Map5;
    public Texture Map6;
    /// <summary>
    /// Filled in Start; every method below reads SelectedTrack from it.
    /// </summary>
    public GlobalVariables GV;

    void Start()
    {
        GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        ShowTrack();
    }

    // Shows the selected track and the medal of its best place.
    public virtual void ShowTrack()
    {
        SwitchTracks();
        // Hidden first so a track with no podium place shows no medal; each Set method turns it
        // back on.
        GameObject.Find("TrackState").renderer.enabled = false;
        // PlaceOf's result is cut at the first '/', so a value such as "2/8" gives "2" and calls
        // SetSilver; a value with no '/' is compared whole, and anything other than "1", "2" or
        // "3" leaves the medal hidden.
        string place = ((RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats")).PlaceOf(GV.SelectedTrack).Split('/')[0];
        if (place == "1") SetGold();
        if (place == "2") SetSilver();
        if (place == "3") SetBronze();
    }

    public virtual void SetGold()
    {
        Renderer renderer = GameObject.Find("TrackState").GetComponent(typeof(Renderer)) as Renderer;
        renderer.enabled = true;
        // All three medals use the same texture offset of half a texture width along u; only the
        // colour set next tells them apart.
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        renderer.material.color = Color.yellow;
    }

    public virtual void SetSilver()
    {
        Renderer renderer = GameObject.Find("TrackState").GetComponent(typeof(Renderer)) as Renderer;
        renderer.enabled = true;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        renderer.material.color = Color.white;
    }

    public virtual void SetBronze()
    {
        Renderer renderer = GameObject.Find("TrackState").GetComponent(typeof(Renderer)) as Renderer;
        renderer.enabled = true;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        renderer.material.color = new Color(0.239f, 0.149f, 0.058f, 1f);
    }

    public virtual void SwitchTracks()
    {
        //------------------------------------
        //1)Find list of tracks for a split screen mode->
        //2)Switch tracks to activate
        //------------------------------------
        GameObject[] splittracks = GameObject.FindGameObjectsWithTag("SPTracks");
        foreach (GameObject go in splittracks)
        {
            go.transform.position += new Vector3(2000, 0, 0);
        }

        // Absolute local position the selected track is placed at, whatever shift it received
        // above.
        Vector3 v = new Vector3(0.8530294f, 0.04510784f, 1.740983f);
        //City
        if (GV.SelectedTrack == 1)
        {
            GameObject.Find("City_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map1;
        }

        if (GV.SelectedTrack == 2)
        {
            GameObject.Find("City_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map1;
        }

        if (GV.SelectedTrack == 3)
        {
            GameObject.Find("City_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map1;
        }

        //Space
        if (GV.SelectedTrack == 4)
        {
            GameObject.Find("Space_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map2;
        }

        if (GV.SelectedTrack == 5)
        {
            GameObject.Find("Space_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map2;
        }

        if (GV.SelectedTrack == 6)
        {
            GameObject.Find("Space_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map2;
        }

        //Water
        if (GV.SelectedTrack == 7)
        {
            GameObject.Find("Water_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map3;
        }

        if (GV.SelectedTrack == 8)
        {
            GameObject.Find("Water_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map3;
        }

        if (GV.SelectedTrack == 9)
        {
            GameObject.Find("Water_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map3;
        }

        //Ice
        if (GV.SelectedTrack == 10)
        {
            GameObject.Find("Ice_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map4;
        }

        if (GV.SelectedTrack == 11)
        {
            GameObject.Find("Ice_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map4;
        }

        if (GV.SelectedTrack == 12)
        {
            GameObject.Find("Ice_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map4;
        }

        //Jungle
        if (GV.SelectedTrack == 13)
        {
            GameObject.Find("Jungle_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map5;
        }

        if (GV.SelectedTrack == 14)
        {
            GameObject.Find("Jungle_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map5;
        }

        if (GV.SelectedTrack == 15)
        {
            GameObject.Find("Jungle_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map5;
        }

        //Collossal
        if (GV.SelectedTrack == 16)
        {
            GameObject.Find("Collos_Q").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map6;
        }

        if (GV.SelectedTrack == 17)
        {
            GameObject.Find("Collos_S").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map6;
        }

        if (GV.SelectedTrack == 18)
        {
            GameObject.Find("Collos_F").transform.localPosition = v;
            GameObject.Find("SP_TrackBack").transform.renderer.material.mainTexture = Map6;
        }
    }
}

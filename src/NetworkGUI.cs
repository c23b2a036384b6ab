/*
 * Starts the multiplayer screen: points the main camera's MainCamera script at ViewPoint_MP and
 * pushes MainMenu 20 units back along local z, then checks each frame until the camera reports
 * inPlace.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkGUI : MonoBehaviour
{
    public MainCamera MainCamera;
    public GameObject MM;

    public virtual void Start()
    {
        this.MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
        this.MainCamera.LookAtObj = GameObject.Find("ViewPoint_MP").transform;
        this.MM = GameObject.Find("MainMenu");
        Vector3 menuPosition = this.MM.transform.localPosition;
        menuPosition.z = this.MM.transform.localPosition.z - 20;
        this.MM.transform.localPosition = menuPosition;
    }

    public virtual void Update()
    {
        if (this.MainCamera.inPlace) this.Activate();
    }

    public virtual void Activate()
    {
        var mpMenu = Instantiate(Resources.Load("MultiplayerMenu")) as GameObject;
        mpMenu.transform.position = Camera.main.transform.position;
        mpMenu.transform.rotation = Camera.main.transform.rotation;
        mpMenu.transform.parent = Camera.main.transform;
        mpMenu.transform.localScale = new Vector3(1, 1, 1);
        mpMenu.name = "MultiplayerMenu";
        // Destroying this component stops Update, so the MultiplayerMenu prefab, parented to the
        // camera at its pose, is created only once.
        Destroy(this);
    }
}

/*
 * Previews the next glass upgrade on the stat bars and waits in a coroutine until that upgrade is
 * bought. Each current part type is copied into its Upgrade field and only the glass is raised by
 * one. The price is then shown. The bars switch every 25 frames between the upgraded and the
 * current values. This goes on until GlassType equals the offered type. Then the bars stay at the
 * upgraded values, UpdateBike is attached and this component removes itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Shield1 : MonoBehaviour
{
    public MainCamera MainCamera;
    private GlobalVariables GlobalVariables;
    public float TopSpeedMod;
    public float AccSpeedMod;
    public float Penetreability;
    public float Steering;
    public float Energy;

    /// <summary>
    /// Unity runs a Start that returns IEnumerator as a coroutine, and each yield return null waits
    /// one frame.
    /// </summary>
    public virtual IEnumerator Start()
    {
        MainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Glass").transform;
        GlobalVariables =
            (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // The green tint marks a preview in progress. It goes back to white at the end, or during
        // a wait phase once GlassType matches.
        renderer.material.color = Color.green;
        // Every part type is copied here, so the glass is the only part that differs between the
        // two phases below.
        GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
        GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
        GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
        GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
        GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
        GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
        GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
        GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
        GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;
        TextMesh CS = (TextMesh)GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
        // Cost stays 0 when the glass is already at type 3 or above.
        GlobalVariables.Cost = 0;
        // Only types below 3 can be raised. Example: GlassType 1 gives upgrade 2 and a cost of 400
        // + 2 * 445 = 1290. At type 3 nothing is raised, the loop below is skipped and Cost_Show
        // reads 0.
        if (GlobalVariables.GlassType < 3)
        {
            GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassTypeUpgrade + 1;
            GlobalVariables.Cost = 400 + GlobalVariables.GlassTypeUpgrade * 445;
            TextMesh CreS =
                (TextMesh)GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
            // The credit display is refreshed only when an upgrade is on offer.
            CreS.text = "" + GlobalVariables.Credits;
        }

        CS.text = "" + GlobalVariables.Cost;
        // DontRequireReceiver lets parts that lack ShowGlass or HideEngine ignore the message
        // without an error.
        GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        for (int Counter = 0; Counter < Parts.Length; Counter++) {
            GameObject part = Parts[Counter];
            part.SendMessage("ShowGlass", SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }

        // Each pass shows the upgraded stats for 25 frames, then the current stats for 25 frames.
        // The loop ends only when GlassType reaches the offered value, for example when Shield3
        // starts and sets 2 while 2 is offered. Until then the coroutine never finishes.
        while (GlobalVariables.GlassTypeUpgrade != GlobalVariables.GlassType)
        {
            // Each modifier is added to a base bar width of 1. Example: JetTypeUpgrade 2 and
            // CoolingTypeUpgrade 1 give 0.3 + 0.1 = 0.4, so the x scale is 1.4.
            TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
            AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f +
                          GlobalVariables.TailTypeUpgrade * 0.125f +
                          GlobalVariables.StabilizerTypeUpgrade * 0.125f;
            // Example: GlassTypeUpgrade 2 and NebTypeUpgrade 0 give 0.35, so the bar's x scale is
            // 1.35.
            Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
            Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
            // Energy takes the power cell type with no factor, so type 2 makes the bar 3 wide.
            Energy = GlobalVariables.PowerCellTypeUpgrade;
            // Only x is replaced, and y and z are read back so each bar keeps its height and depth
            // from the scene.
            GameObject.Find("TOPSpeed").transform.localScale =
                new Vector3(1 + TopSpeedMod,
                    GameObject.Find("TOPSpeed").transform.localScale.y,
                    GameObject.Find("TOPSpeed").transform.localScale.z);
            GameObject.Find("Acceleration").transform.localScale =
                new Vector3(1 + AccSpeedMod,
                    GameObject.Find("Acceleration").transform.localScale.y,
                    GameObject.Find("Acceleration").transform.localScale.z);
            GameObject.Find("Handling").transform.localScale =
                new Vector3(1 + Steering,
                    GameObject.Find("Handling").transform.localScale.y,
                    GameObject.Find("Handling").transform.localScale.z);
            GameObject.Find("Penetreability").transform.localScale =
                new Vector3(1 + Penetreability,
                    GameObject.Find("Penetreability").transform.localScale.y,
                    GameObject.Find("Penetreability").transform.localScale.z);
            GameObject.Find("Energy").transform.localScale =
                new Vector3(1 + Energy,
                    GameObject.Find("Energy").transform.localScale.y,
                    GameObject.Find("Energy").transform.localScale.z);
            int i = 0;
            while (i < 25)
            {
                // This is checked every frame, so the tint turns white as soon as another script
                // sets GlassType, before the phase ends.
                if (GlobalVariables.GlassTypeUpgrade == GlobalVariables.GlassType)
                    renderer.material.color = Color.white;
                yield return null;
                i++;
            }

            // The second phase shows the current parts, and the change in bar width between phases
            // is the gain from the upgrade.
            TopSpeedMod = GlobalVariables.JetType * 0.15f + GlobalVariables.CoolingType * 0.1f;
            AccSpeedMod = GlobalVariables.JetType * 0.0675f +
                          GlobalVariables.TailType * 0.125f +
                          GlobalVariables.StabilizerTypeUpgrade * 0.125f;
            Penetreability = GlobalVariables.GlassType * 0.175f + GlobalVariables.NebType * 0.1f;
            Steering = GlobalVariables.WingsType * 0.1f + GlobalVariables.UpWingsType * 0.1f;
            Energy = GlobalVariables.PowerCellType;
            GameObject.Find("TOPSpeed").transform.localScale =
                new Vector3(1 + TopSpeedMod,
                    GameObject.Find("TOPSpeed").transform.localScale.y,
                    GameObject.Find("TOPSpeed").transform.localScale.z);
            GameObject.Find("Acceleration").transform.localScale =
                new Vector3(1 + AccSpeedMod,
                    GameObject.Find("Acceleration").transform.localScale.y,
                    GameObject.Find("Acceleration").transform.localScale.z);
            GameObject.Find("Handling").transform.localScale =
                new Vector3(1 + Steering,
                    GameObject.Find("Handling").transform.localScale.y,
                    GameObject.Find("Handling").transform.localScale.z);
            GameObject.Find("Penetreability").transform.localScale =
                new Vector3(1 + Penetreability,
                    GameObject.Find("Penetreability").transform.localScale.y,
                    GameObject.Find("Penetreability").transform.localScale.z);
            GameObject.Find("Energy").transform.localScale =
                new Vector3(1 + Energy,
                    GameObject.Find("Energy").transform.localScale.y,
                    GameObject.Find("Energy").transform.localScale.z);
            int i2 = 0;
            while (i2 < 25)
            {
                if (GlobalVariables.GlassTypeUpgrade == GlobalVariables.GlassType)
                    renderer.material.color = Color.white;
                yield return null;
                i2++;
            }
        }

        // This is reached when the types match, or straight away when no upgrade was offered, and
        // the bars are left at the Upgrade values.
        TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
        AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f +
                      GlobalVariables.TailTypeUpgrade * 0.125f +
                      GlobalVariables.StabilizerTypeUpgrade * 0.125f;
        Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
        Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
        Energy = GlobalVariables.PowerCellTypeUpgrade;
        GameObject.Find("TOPSpeed").transform.localScale =
            new Vector3(1 + TopSpeedMod,
                GameObject.Find("TOPSpeed").transform.localScale.y,
                GameObject.Find("TOPSpeed").transform.localScale.z);
        GameObject.Find("Acceleration").transform.localScale =
            new Vector3(1 + AccSpeedMod,
                GameObject.Find("Acceleration").transform.localScale.y,
                GameObject.Find("Acceleration").transform.localScale.z);
        GameObject.Find("Handling").transform.localScale =
            new Vector3(1 + Steering,
                GameObject.Find("Handling").transform.localScale.y,
                GameObject.Find("Handling").transform.localScale.z);
        GameObject.Find("Penetreability").transform.localScale =
            new Vector3(1 + Penetreability,
                GameObject.Find("Penetreability").transform.localScale.y,
                GameObject.Find("Penetreability").transform.localScale.z);
        GameObject.Find("Energy").transform.localScale =
            new Vector3(1 + Energy,
                GameObject.Find("Energy").transform.localScale.y,
                GameObject.Find("Energy").transform.localScale.z);
        // UpdateBike is attached by name only after the preview has ended.
        gameObject.AddComponent("UpdateBike");
        renderer.material.color = Color.white;
        // Destroying this removes only the component, and the GameObject and its renderer stay.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}

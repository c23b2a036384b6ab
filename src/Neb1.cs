/*
 * Previews the next Neb tier on the upgrade screen, then puts an UpdateBike component on this
 * object. Start runs as a coroutine: it points the camera at ViewPoint_Neb, copies every installed
 * part type from the shared GlobalVariables into its Upgrade field, and raises only
 * NebTypeUpgrade. It then prices that tier and writes the price to Cost_Show. While NebTypeUpgrade
 * and NebType differ, the five stat bars alternate every 25 frames between upgraded and installed
 * values. Once they match, the bars settle, UpdateBike is added and this component destroys
 * itself.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class Neb1 : MonoBehaviour
{
    
    /// <summary>
    /// Shared game state found on GlobalGameVariables; Start reads the installed types from it and
    /// writes Cost and every Upgrade field into it.
    /// </summary>
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;
    /// <summary>
    /// Recomputed in each display phase; each stat bar's x scale becomes 1 plus one of these, so a
    /// modifier of 0 draws a bar at scale 1.
    /// </summary>
    public float TopSpeedMod;
public float AccSpeedMod;
public float Penetreability; 
public float Steering;
public float Energy;  
public virtual IEnumerator Start()
{
        MainCamera = ((MainCamera)(Camera.main.GetComponent("MainCamera")));
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Neb").transform;
        GlobalVariables = ((GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")));
        // Green marks the part under preview until the installed tier catches up.
        renderer.material.color = Color.green;
        // Starting each Upgrade field at the installed type means the two stat sets differ only in
        // the Neb slot raised below.
        GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
        GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
        GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
        GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
        GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
        GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
        GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
        GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
        GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;
        var CS = ((TextMesh)(GameObject.Find("Cost_Show").transform.GetComponent("TextMesh")));
        GlobalVariables.Cost = 0;
        // Tiers stop at 2. At NebType 2 nothing is raised and Cost stays 0. The loop below is then
        // skipped, so the final bars appear at once.
        if (GlobalVariables.NebType < 2)
        {
            GlobalVariables.NebTypeUpgrade = (GlobalVariables.NebTypeUpgrade + 1);
            // NebType 0 gives NebTypeUpgrade 1 and Cost 200 + 1 * 210 = 410; NebType 1 gives 620.
            GlobalVariables.Cost = (200 + (GlobalVariables.NebTypeUpgrade * 210));
            var CreS = ((TextMesh)(GameObject.Find("Credits_Show").transform.GetComponent("TextMesh")));
            CreS.text = (string.Empty + GlobalVariables.Credits);
        }
        CS.text = (string.Empty + GlobalVariables.Cost);
        var Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        for (var x = 0; x < Parts.Length; x++)
        {
            // DontRequireReceiver lets parts without these handlers ignore the message without an
            // error.
            Parts[x].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            Parts[x].SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
        // Nothing in this loop changes either value, so it ends only when another component sets
        // NebType to the previewed tier, as Neb2 and Neb3 do.
        while ((GlobalVariables.NebTypeUpgrade != GlobalVariables.NebType))
        {
            // Upgrade phase: JetTypeUpgrade 1 and CoolingTypeUpgrade 1 give TopSpeedMod 0.25 and a
            // TOPSpeed bar at x = 1.25.
            TopSpeedMod = ((((GlobalVariables.JetTypeUpgrade * 0.15f) 
                        + (GlobalVariables.CoolingTypeUpgrade * 0.1f))));
            AccSpeedMod = ((((((GlobalVariables.JetTypeUpgrade * 0.0675f) 
                        + (GlobalVariables.TailTypeUpgrade * 0.125f)) 
                        + (GlobalVariables.StabilizerTypeUpgrade * 0.125f)) 
                        + 0)));
            // The Neb tier feeds only this sum, 0.1 per tier, so the Penetreability bar is the one
            // that moves between phases.
            Penetreability = ((((GlobalVariables.GlassTypeUpgrade * 0.175f) 
                        + (GlobalVariables.NebTypeUpgrade * 0.1f))));
            Steering = ((((GlobalVariables.WingsTypeUpgrade * 0.1f) 
                        + (GlobalVariables.UpWingsTypeUpgrade * 0.1f))));
            // Energy is the raw power-cell type, so type 2 draws a bar at x = 3.
            Energy = (GlobalVariables.PowerCellTypeUpgrade);
            var upgradeTopSpeed = (1 + TopSpeedMod);
            // localScale is a struct copy, so the edited vector must be assigned back for the bar
            // to resize; y and z keep their values.
            var upgradeTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
            upgradeTopSpeedScale.x = upgradeTopSpeed;
            GameObject.Find("TOPSpeed").transform.localScale = upgradeTopSpeedScale;
            var upgradeAcc = (1 + AccSpeedMod);
            var upgradeAccScale = GameObject.Find("Acceleration").transform.localScale;
            upgradeAccScale.x = upgradeAcc;
            GameObject.Find("Acceleration").transform.localScale = upgradeAccScale;
            var upgradeHandling = (1 + Steering);
            var upgradeHandlingScale = GameObject.Find("Handling").transform.localScale;
            upgradeHandlingScale.x = upgradeHandling;
            GameObject.Find("Handling").transform.localScale = upgradeHandlingScale;
            var upgradePenetration = (1 + Penetreability);
            var upgradePenetrationScale = GameObject.Find("Penetreability").transform.localScale;
            upgradePenetrationScale.x = upgradePenetration;
            GameObject.Find("Penetreability").transform.localScale = upgradePenetrationScale;
            var upgradeEnergy = (1 + Energy);
            var upgradeEnergyScale = GameObject.Find("Energy").transform.localScale;
            upgradeEnergyScale.x = upgradeEnergy;
            GameObject.Find("Energy").transform.localScale = upgradeEnergyScale;
            {
                // One yield per frame, so the phase lasts 25 frames whatever the frame rate.
                var i = 0;
                var frames = 25;
                while ((i < frames))
                {
                    // Checked every frame so the part turns white as soon as the tiers match,
                    // before the phase ends.
                    if ((GlobalVariables.NebTypeUpgrade == GlobalVariables.NebType))
                    {
                        renderer.material.color = Color.white;
                    }
                    yield return null;
                    i = (i + 1);
                }
            }
            // Installed phase: the same formulas on the current types, giving the comparison
            // against the upgrade phase.
            TopSpeedMod = ((((GlobalVariables.JetType * 0.15f) 
                        + (GlobalVariables.CoolingType * 0.1f))));
            AccSpeedMod = ((((((GlobalVariables.JetType * 0.0675f) 
                        + (GlobalVariables.TailType * 0.125f)) 
                        + (GlobalVariables.StabilizerTypeUpgrade * 0.125f)) 
                        + 0)));
            Penetreability = ((((GlobalVariables.GlassType * 0.175f) 
                        + (GlobalVariables.NebType * 0.1f))));
            Steering = ((((GlobalVariables.WingsType * 0.1f) 
                        + (GlobalVariables.UpWingsType * 0.1f))));
            Energy = (GlobalVariables.PowerCellType);
            var currentTopSpeed = (1 + TopSpeedMod);
            var currentTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
            currentTopSpeedScale.x = currentTopSpeed;
            GameObject.Find("TOPSpeed").transform.localScale = currentTopSpeedScale;
            var currentAcc = (1 + AccSpeedMod);
            var currentAccScale = GameObject.Find("Acceleration").transform.localScale;
            currentAccScale.x = currentAcc;
            GameObject.Find("Acceleration").transform.localScale = currentAccScale;
            var currentHandling = (1 + Steering);
            var currentHandlingScale = GameObject.Find("Handling").transform.localScale;
            currentHandlingScale.x = currentHandling;
            GameObject.Find("Handling").transform.localScale = currentHandlingScale;
            var currentPenetration = (1 + Penetreability);
            var currentPenetrationScale = GameObject.Find("Penetreability").transform.localScale;
            currentPenetrationScale.x = currentPenetration;
            GameObject.Find("Penetreability").transform.localScale = currentPenetrationScale;
            var currentEnergy = (1 + Energy);
            var currentEnergyScale = GameObject.Find("Energy").transform.localScale;
            currentEnergyScale.x = currentEnergy;
            GameObject.Find("Energy").transform.localScale = currentEnergyScale;
            {
                var i = 0;
                var frames = 25;
                while ((i < frames))
                {
                    if ((GlobalVariables.NebTypeUpgrade == GlobalVariables.NebType))
                    {
                        renderer.material.color = Color.white;
                    }
                    yield return null;
                    i = (i + 1);
                }
            }
        }
        // NebTypeUpgrade now equals NebType, so these bars show the installed Neb tier.
        TopSpeedMod = ((((GlobalVariables.JetTypeUpgrade * 0.15f) 
                    + (GlobalVariables.CoolingTypeUpgrade * 0.1f))));
        AccSpeedMod = ((((((GlobalVariables.JetTypeUpgrade * 0.0675f) 
                    + (GlobalVariables.TailTypeUpgrade * 0.125f)) 
                    + (GlobalVariables.StabilizerTypeUpgrade * 0.125f)) 
                    + 0)));
        Penetreability = ((((GlobalVariables.GlassTypeUpgrade * 0.175f) 
                    + (GlobalVariables.NebTypeUpgrade * 0.1f))));
        Steering = ((((GlobalVariables.WingsTypeUpgrade * 0.1f) 
                    + (GlobalVariables.UpWingsTypeUpgrade * 0.1f))));
        Energy = (GlobalVariables.PowerCellTypeUpgrade);
        var finalTopSpeed = (1 + TopSpeedMod);
        var finalTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
        finalTopSpeedScale.x = finalTopSpeed;
        GameObject.Find("TOPSpeed").transform.localScale = finalTopSpeedScale;
        var finalAcc = (1 + AccSpeedMod);
        var finalAccScale = GameObject.Find("Acceleration").transform.localScale;
        finalAccScale.x = finalAcc;
        GameObject.Find("Acceleration").transform.localScale = finalAccScale;
        var finalHandling = (1 + Steering);
        var finalHandlingScale = GameObject.Find("Handling").transform.localScale;
        finalHandlingScale.x = finalHandling;
        GameObject.Find("Handling").transform.localScale = finalHandlingScale;
        var finalPenetration = (1 + Penetreability);
        var finalPenetrationScale = GameObject.Find("Penetreability").transform.localScale;
        finalPenetrationScale.x = finalPenetration;
        GameObject.Find("Penetreability").transform.localScale = finalPenetrationScale;
        var finalEnergy = (1 + Energy);
        var finalEnergyScale = GameObject.Find("Energy").transform.localScale;
        finalEnergyScale.x = finalEnergy;
        GameObject.Find("Energy").transform.localScale = finalEnergyScale;
        gameObject.AddComponent("UpdateBike");
        renderer.material.color = Color.white;
        // Destroys only this script; the game object and the UpdateBike just added remain.
        UnityEngine.Object.Destroy(this);
    }
    
    public virtual void Main()
    {
    }
}

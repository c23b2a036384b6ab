/*
 * Installs Neb type 2, the highest tier Neb1 previews. Start sets NebType, adds UpdateBike and
 * moves the Foc_Neb arrow here, then hides glass and engine on BikeParts objects.
 */
using System;
using UnityEngine;

[Serializable]
public class Neb3 : MonoBehaviour
{
    
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;

    public virtual void Start()
    {    
        MainCamera = ((MainCamera)(Camera.main.GetComponent("MainCamera")));
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Neb").transform;
        GlobalVariables = ((GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")));
        // With NebType at 2, a later Neb1 raises nothing and shows Cost 0.
        GlobalVariables.NebType = 2;
gameObject.AddComponent("UpdateBike");
// The marker already placed by Neb2 or Neb3 is destroyed before the new one takes its name.
var Foc1 = GameObject.Find("Foc_Neb");
if (Foc1)
    UnityEngine.Object.Destroy(Foc1);
var Arrow = (Instantiate(Resources.Load("ArrowFocus")) as GameObject);
Arrow.name = "Foc_Neb";
Arrow.transform.position = transform.position;
Arrow.transform.rotation = transform.rotation;
// The arrow is rotated 90 degrees about world up from this part, and sits under this part's
// parent.
Arrow.transform.Rotate((Vector3.up * 90), Space.World);
Arrow.transform.parent = transform.parent;


        var Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        for (var x = 0; x < Parts.Length; x++)
        {
            Parts[x].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            Parts[x].SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
    }
    
    public virtual void Main()
    {
    }
}

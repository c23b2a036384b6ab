/*
 * Cycles the view through three camera setups on each press of the on-screen button or the Cam
 * input, keeping the current mode in the shared GV.CamType.
 */
using UnityEngine;
[System.Serializable]
public partial class ChangeCam : MonoBehaviour
{
	private Joystick thisButton;
	private GlobalVariables GV;
	private bool ActiveB = false;
	public virtual void Start()
	{
		thisButton = ((Joystick)(transform.GetComponent("Joystick")));
		GV = ((GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")));
		// Starting at 2 makes the first press select the interior camera.
		GV.CamType = 2;
	}
	public virtual void Update()
	{
		if (thisButton.tapCount > 0 || Input.GetButton("Cam"))
		{
			// After mode 3 CamType is 4, so the next press wraps to 1.
			if (GV.CamType > 3)
			{
				GV.CamType = 1;
			}
			// ActiveB is set in whichever branch runs, so only one mode change happens per press
			// even though the checks follow one another.
			if (GV.CamType == 1 && !(ActiveB))
			{
				Camera CameraInt = (Camera)GameObject.Find("CameraInt").GetComponent("Camera");
				CameraInt.enabled = false;
				Camera CameraFront = (Camera)GameObject.Find("CameraFront").GetComponent("Camera");
				CameraFront.enabled = false;
				GV.CamType += 1;
				ActiveB = true;
				MeshRenderer rend;
				rend = ((MeshRenderer)(GameObject.Find("OrientationHelper").GetComponent("MeshRenderer")));
				rend.enabled = true;
			}
			if (GV.CamType == 2 && !(ActiveB))
			{
				Camera CameraInt = (Camera)GameObject.Find("CameraInt").GetComponent("Camera");
				CameraInt.enabled = true;
				Camera CameraFront = (Camera)GameObject.Find("CameraFront").GetComponent("Camera");
				CameraFront.enabled = false;
				GV.CamType += 1;
				ActiveB = true;
				MeshRenderer rend;
				rend = ((MeshRenderer)(GameObject.Find("OrientationHelper").GetComponent("MeshRenderer")));
				rend.enabled = false;
			}
			if (GV.CamType == 3 && !(ActiveB))
			{
				Camera CameraInt = (Camera)GameObject.Find("CameraInt").GetComponent("Camera");
				CameraInt.enabled = false;
				Camera CameraFront = (Camera)GameObject.Find("CameraFront").GetComponent("Camera");
				CameraFront.enabled = true;
				GV.CamType += 1;
				ActiveB = true;
			}
		}
		// Re-arms the latch only once the button is fully released.
		if (thisButton.tapCount == 0 && !(Input.GetButton("Cam")))
		{
			ActiveB = false;
		}
	}
}

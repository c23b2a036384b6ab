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
		GV.CamType = 2;
	}
	public virtual void Update()
	{
		if (thisButton.tapCount > 0 || Input.GetButton("Cam"))
		{
			if (GV.CamType > 3)
			{
				GV.CamType = 1;
			}
			if (GV.CamType == 1 && !(ActiveB))
			{
				Camera Camara;
				Camara = ((Camera)(GameObject.Find("CameraInt").GetComponent("Camera")));
				Camara.enabled = false;
				Camera CamaraF;
				CamaraF = ((Camera)(GameObject.Find("CameraFront").GetComponent("Camera")));
				CamaraF.enabled = false;
				GV.CamType += 1;
				ActiveB = true;
				MeshRenderer rend;
				rend = ((MeshRenderer)(GameObject.Find("OrientationHelper").GetComponent("MeshRenderer")));
				rend.enabled = true;
			}
			if (GV.CamType == 2 && !(ActiveB))
			{
				Camera Camara;
				Camara = ((Camera)(GameObject.Find("CameraInt").GetComponent("Camera")));
				Camara.enabled = true;
				Camera CamaraF;
				CamaraF = ((Camera)(GameObject.Find("CameraFront").GetComponent("Camera")));
				CamaraF.enabled = false;
				GV.CamType += 1;
				ActiveB = true;
				MeshRenderer rend;
				rend = ((MeshRenderer)(GameObject.Find("OrientationHelper").GetComponent("MeshRenderer")));
				rend.enabled = false;
			}
			if (GV.CamType == 3 && !(ActiveB))
			{
				Camera Camara;
				Camara = ((Camera)(GameObject.Find("CameraInt").GetComponent("Camera")));
				Camara.enabled = false;
				Camera CamaraF;
				CamaraF = ((Camera)(GameObject.Find("CameraFront").GetComponent("Camera")));
				CamaraF.enabled = true;
				GV.CamType += 1;
				ActiveB = true;
			}
		}
		if (thisButton.tapCount == 0 && !(Input.GetButton("Cam")))
		{
			ActiveB = false;
		}
	}
}

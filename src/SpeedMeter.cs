/*
 * Shows the bike's speed as text that faces the camera. The meter is kept only in single player or
 * for the locally owned bike.
 */
using UnityEngine;

[System.Serializable]
public class SpeedMeter : MonoBehaviour
{
	public GameObject FrontDetector;
	public GameObject Bike;
	private FrontDetector FrontDetectorScript;
	private NetworkView NetView;
	private int Speed;
	private TextMesh TM;
	private GlobalVariables GlobalVariables;

	public void Start()
	{
		this.GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		FrontDetectorScript = (FrontDetector)FrontDetector.GetComponent("FrontDetector");
		NetView = (NetworkView)Bike.GetComponent("NetworkView");
		if(!this.GlobalVariables.SinglePlayer && !NetView.isMine)
		{
			Destroy(gameObject);
		}
		TM = (TextMesh)transform.GetComponent("TextMesh");
	}

	public void Update()
	{
		// Speed is scaled by 100 and truncated, so 0.857 reads as 85 Km/h.
		Speed = (int)(FrontDetectorScript.Speed * 100);
		TM.text = "" + Speed + " Km/h";
		// Copying the main camera's rotation keeps the text facing the view.
		transform.rotation = Camera.main.transform.rotation;
	}
}

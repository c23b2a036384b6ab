using UnityEngine;
[System.Serializable]
public partial class AntiLag : MonoBehaviour
{
	private GameObject[] NetPlayers;
	private GameObject[] Ghosts;
	private PlayerNetworkInit[] NetworkInits;
	private float[] Distances;
	private UnityScript.Lang.Array LastSyncPos;
	public GameObject GhostModel;
	public int index;
	public CurveHolder TrackC;
	public AnimationCurve TrackCurvePX;
	public AnimationCurve TrackCurvePY;
	public AnimationCurve TrackCurvePZ;
	private GlobalVariables GlobalVariables;
	public UnityScript.Lang.Array Positions1 = new UnityScript.Lang.Array(new System.Object[] { new Vector4(0.0F, 0.0F, 0.0F, 0.0F) });
	public AntiLag()
	{
		LastSyncPos = new UnityScript.Lang.Array(new System.Object[] { new Vector3(0.0F, 0.0F, 0.0F), new Vector3(0.0F, 0.0F, 0.0F), new Vector3(0.0F, 0.0F, 0.0F), new Vector3(0.0F, 0.0F, 0.0F) });
	}
	public virtual void Start()
	{
		Debug.Log("Antilag Running");
		NetPlayers = new GameObject[4];
		Ghosts = new GameObject[4];
		NetworkInits = new PlayerNetworkInit[4];
		Distances = new System.Single[4];
		TrackC = ((CurveHolder)(GameObject.Find("TrackCurve").GetComponent("CurveHolder")));
		TrackCurvePX = TrackC.TransformX;
		TrackCurvePY = TrackC.TransformY;
		TrackCurvePZ = TrackC.TransformZ;
		this.GlobalVariables = ((GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")));
		if (this.GlobalVariables.SinglePlayer)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			GameObject[] allPlayers = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject Player in allPlayers)
			{
				NetworkView nw;
				nw = ((NetworkView)(Player.GetComponent("NetworkView")));
				if (!nw.isMine)
				{
					NetPlayers[index] = Player;
					NetPlayers[index].transform.renderer.enabled = false;
					NetworkInits[index] = ((PlayerNetworkInit)(NetPlayers[index].GetComponent("PlayerNetworkInit")));
					Distances[index] = NetworkInits[index].Dist;
					Ghosts[index] = ((GameObject)(UnityEngine.Object.Instantiate(GhostModel, Player.transform.position, Player.transform.rotation)));
					Ghosts[index].transform.Find("Bike").tag = "Untagged";
					Ghosts[index].transform.parent = Player.transform.parent;
					Ghosts[index].transform.localScale = Player.transform.localScale;
					index += 1;
				}
			}
			index -= 1;
		}
	}
	public virtual void FixedUpdate()
	{
		{
			for (int i = 0; i < NetPlayers.Length - 1; i++)
			{
				if (NetPlayers[i])
				{
					Distances[i] += ((NetworkInits[i].Speed) * 0.0032f) * (4136 / TrackC.TrackLenght);
					Distances[i] = Mathf.Lerp(Distances[i], NetworkInits[i].Dist, Mathf.Abs(Distances[i] - NetworkInits[i].Dist) * 0.2F);
					Debug.Log(Mathf.Abs(Distances[i] - NetworkInits[i].Dist));
					float elMasCercano;
					float y = TrackCurvePX.Evaluate(Distances[i]);
					Vector3 v = Ghosts[i].transform.position;
					float value = v.x = y;
					Vector3 e;
					Ghosts[i].transform.position = e = v;
					float _y = TrackCurvePY.Evaluate(Distances[i]);
					Vector3 _v = Ghosts[i].transform.position;
					float _value = _v.y = _y;
					Vector3 _e;
					Ghosts[i].transform.position = _e = _v;
					float __y = TrackCurvePZ.Evaluate(Distances[i]);
					Vector3 __v = Ghosts[i].transform.position;
					float __value = __v.z = __y;
					Vector3 __e;
					Ghosts[i].transform.position = __e = __v;
					elMasCercano = Mathf.DeltaAngle(Ghosts[i].transform.localEulerAngles.z, NetPlayers[i].transform.localEulerAngles.z) * 0.05F;
					elMasCercano = Mathf.Clamp(elMasCercano, 0, 0.5F);
					Ghosts[i].transform.rotation = Quaternion.Lerp(Ghosts[i].transform.rotation, NetPlayers[i].transform.rotation, 0.25F + elMasCercano);
					Debug.Log(Mathf.DeltaAngle(Ghosts[i].transform.localEulerAngles.z, NetPlayers[i].transform.localEulerAngles.z));
					if (!(this.GlobalVariables.Outside))
					{
						Ghosts[i].transform.position = Ghosts[i].transform.position - Ghosts[i].transform.up * 5.5F;
					}
					else
					{
						Ghosts[i].transform.position = Ghosts[i].transform.position + Ghosts[i].transform.up * 14;
					}
				}
			}
		}
	}
}

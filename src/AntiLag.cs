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
			// Leaves index one below the next free slot, e.g. 3 when slots 0 to 3 were filled
			// starting from 0.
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
					// Dead reckoning moves the distance forward from the last reported speed
					// before it is corrected.
					Distances[i] += ((NetworkInits[i].Speed) * 0.0032f) * (4136 / TrackC.TrackLenght);
					// Lerp clamps its factor to 0..1, so the pull grows with the error: a gap of 2
					// moves 40% of the way, and a gap of 5 or more snaps straight to the reported
					// distance.
					Distances[i] = Mathf.Lerp(Distances[i], NetworkInits[i].Dist, Mathf.Abs(Distances[i] - NetworkInits[i].Dist) * 0.2F);
					Debug.Log(Mathf.Abs(Distances[i] - NetworkInits[i].Dist));
					// Each axis is overwritten from the curves at the current distance, so the up
					// offset added below never builds up between steps.
					Vector3 v = Ghosts[i].transform.position;
					v.x = TrackCurvePX.Evaluate(Distances[i]);
					Ghosts[i].transform.position = v;
					v = Ghosts[i].transform.position;
					v.y = TrackCurvePY.Evaluate(Distances[i]);
					Ghosts[i].transform.position = v;
					v = Ghosts[i].transform.position;
					v.z = TrackCurvePZ.Evaluate(Distances[i]);
					Ghosts[i].transform.position = v;
					// DeltaAngle gives the signed shortest roll gap; once clamped to 0..0.5 it
					// only speeds up positive gaps, e.g. 6 degrees gives a blend of 0.55.
					float rollCatchUp = Mathf.DeltaAngle(Ghosts[i].transform.localEulerAngles.z, NetPlayers[i].transform.localEulerAngles.z) * 0.05F;
					rollCatchUp = Mathf.Clamp(rollCatchUp, 0, 0.5F);
					Ghosts[i].transform.rotation = Quaternion.Lerp(Ghosts[i].transform.rotation, NetPlayers[i].transform.rotation, 0.25F + rollCatchUp);
					Debug.Log(Mathf.DeltaAngle(Ghosts[i].transform.localEulerAngles.z, NetPlayers[i].transform.localEulerAngles.z));
					// Shifts the ghost along its own up axis, 5.5 down normally or 14 up when
					// Outside is set.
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

/*
 * Tracks the local racer's lap, lap times, top speed and place every frame, then closes out the
 * race once. TrackEnd raises ActualLap at each crossing, and Update spots the change by comparing
 * it with ActualLapLast. On that change Update banks the finished lap's time and restarts the lap
 * clock. After the last lap Update creates the results display and calls SetStat. SetStat fills in
 * the result texts, awards credits, may unlock a track and copies the results into RaceStats,
 * guarded by Finished so this happens once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Statistics : MonoBehaviour
{
	/// <summary>
	/// Holds the object named "FrontDetector". Update reads progress and speed from it and keeps
	/// looking it up by name while it is missing.
	/// </summary>
	public GameObject FD;
	/// <summary>
	/// Progress taken from FrontDetector.CurrentPosition. A racer with a larger value counts as
	/// ahead. It is held at 0 before the first lap starts.
	/// </summary>
	public float Dist;
	/// <summary>
	/// Rebuilt every Update as the number of "Player"-tagged objects plus "AI"-tagged objects.
	/// </summary>
	public int PlayerCount;
	/// <summary>
	/// Place counted from 1, or 0 before the first lap starts.
	/// </summary>
	public int PlayerPOS;
	/// <summary>
	/// Raised by TrackEnd at each crossing. It is 0 before the start line is first crossed. The
	/// race is over once it exceeds LapCount.
	/// </summary>
	public int ActualLap;
	/// <summary>
	/// ActualLap as it stood at the end of the previous Update, so a crossing shows up as a
	/// difference.
	/// </summary>
	public int ActualLapLast;
	public int LapCount;
	/// <summary>
	/// Highest FrontDetector.Speed seen. It is shown as floor(TopSpeed*100) with "Kmh" after it.
	/// </summary>
	public float TopSpeed;
	public float CurrentTimeLap;
	/// <summary>
	/// 5000 stands for no lap recorded yet, so any real lap time below it replaces it.
	/// </summary>
	public float BestTimeLap;
	public GUISkin MySkin;
	public GlobalVariables GlobalVariables;
	public AntiLag AntiLag;
	/// <summary>
	/// Set by SetStat so the end-of-race work runs only once.
	/// </summary>
	public bool Finished;

	public Statistics()
	{
		PlayerCount = 1;
		PlayerPOS = 1;
		LapCount = 4;
		BestTimeLap = 5000;
	}

	public virtual void Start()
	{
		Debug.Log("Statistics Running");
		BestTimeLap = 5000;
		// Start must run before Update, which reads GlobalVariables and AntiLag every frame.
		// LapCount from the constructor is replaced here.
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent(typeof(GlobalVariables));
		LapCount = GlobalVariables.LapCount;
		AntiLag = (AntiLag) GameObject.Find("NetworkAntiLag").GetComponent(typeof(AntiLag));
	}

	public virtual void OnNetworkLoadedLevel()
	{
		FD = GameObject.Find("FrontDetector");
	}

	public virtual void Update()
	{
		PlayerCount = 0;
		GameObject[] PL = GameObject.FindGameObjectsWithTag("Player");
		GameObject[] AI = GameObject.FindGameObjectsWithTag("AI");
		foreach (GameObject Player in PL)
			PlayerCount++;
		// Once every expected human player is present in a multiplayer race, AntiLag is enabled.
		// The check comes before the AI are added, so AI do not count toward PlayerNumber. Nothing
		// here disables it again.
		if (!GlobalVariables.SinglePlayer && PlayerCount == GlobalVariables.PlayerNumber)
			AntiLag.enabled = true;
		PlayerCount += AI.Length;
		if (ActualLap < 1)
		{
			PlayerPOS = 0;
			Dist = 0;
		}
		else
		{
			// A crossing ends the lap just timed. Its time becomes the best only if it is above 10
			// and below the current best. The first crossing, from lap 0 to 1, arrives with
			// CurrentTimeLap at 0, so the ≤10 test keeps it out. For example, a 62.3 lap against
			// 5000 sets BestTimeLap to 62.3.
			if (ActualLapLast != ActualLap)
			{
				if (!(CurrentTimeLap >= BestTimeLap ||
				      CurrentTimeLap <= 10))
					BestTimeLap = CurrentTimeLap;
				CurrentTimeLap = 0;
			}

			// With LapCount 4, laps 1 to 4 are timed and the fifth crossing (ActualLap 5) ends the
			// race.
			if (ActualLap <= LapCount)
			{
				CurrentTimeLap = CurrentTimeLap + Time.deltaTime;
				if (FD)
				{
					FrontDetector FrontDetector = (FrontDetector)FD.GetComponent("FrontDetector");
					Dist = FrontDetector.CurrentPosition;
					if (!(FrontDetector.Speed <= TopSpeed))
						TopSpeed = FrontDetector.Speed;
				}
				else
					FD = GameObject.Find("FrontDetector");

				// Place starts at 1, and one is added for each opponent with more progress.
				PlayerPOS = 1;
				
				if (PlayerCount > 1)
				{
					// Only remote players count (isMine false), which skips the local player's own
					// object. Objects missing either component are ignored.
					foreach (GameObject Player in PL)
					{
						PlayerNetworkInit PlayerNetworkInit = (PlayerNetworkInit)Player.GetComponent(typeof(PlayerNetworkInit));
						NetworkView NetworkView = (NetworkView)Player.GetComponent(typeof(NetworkView));
						if (NetworkView && PlayerNetworkInit && !NetworkView.isMine && Dist < PlayerNetworkInit.Dist)
							PlayerPOS++;
					}
					foreach (GameObject AIPlayer in AI)
					{
						// Every "AI"-tagged object is expected to carry AIOponents, since the
						// result is used without a check.
						AIOponents AIOponents = (AIOponents)AIPlayer.GetComponent(typeof(AIOponents));
						if (Dist < AIOponents.AIPosition)
							PlayerPOS++;
					}
				}
			}
			else
			{
				// The display is created once from the "RaceResults" resource and pinned to the
				// main camera at local origin. It is renamed "RaceResult" so this Find succeeds on
				// later frames and no duplicate is made.
				if (!GameObject.Find("RaceResult"))
				{
					GameObject RaceResult = Instantiate(Resources.Load("RaceResults"))
						as GameObject;
					RaceResult.transform.parent = Camera.main.transform;
					RaceResult.transform.localPosition = new Vector3(0, 0, 0);
					RaceResult.transform.localRotation = Quaternion.identity;
					RaceResult.transform.localScale = new Vector3(1, 1, 1);
					RaceResult.name = "RaceResult";
				}

				// This branch runs every frame after the finish, but Finished lets SetStat run
				// only on the first of them.
				if (!Finished)
					SetStat();
			}
		}

		// Saved after the checks above so the next frame sees a lap change exactly once.
		ActualLapLast = ActualLap;
	}

	/// <summary>
	/// Text objects and RaceStats are found by name, so they must exist when this runs. Update
	/// creates the results display just before the first call.
	/// </summary>
	public virtual void SetStat()
	{
		Debug.Log("race end");
		RaceStats RaceStats = (RaceStats) GameObject.Find("RaceStats").GetComponent(typeof(RaceStats));
		PlayerBike PlayerBike = (PlayerBike) GameObject.Find("Bike1").GetComponent(typeof(PlayerBike));
		// For BestTimeLap 83.456: Minute is 1 and Second is "23". The fraction .456 is clamped to
		// at most .99, times 100 gives 45.6, floored to "45", so the text reads 1:23.45. If no lap
		// was recorded, 5000 shows as 83:20.00.
		int Minute = (int) Mathf.Floor(BestTimeLap/60);
		string Second = ((int) (BestTimeLap - (Minute*60))).ToString("00");
		string MiliSec = ((int) Mathf.Floor(Mathf.Clamp(BestTimeLap - Mathf.Floor(BestTimeLap), 0, .99f)*100)).ToString("00");
		var BestLap = (TextMesh) GameObject.Find("BestLap").GetComponent(typeof(TextMesh));
		BestLap.text = " Best Lap:    " + Minute + ":" + Second + "." + MiliSec;
		var TopSpeedObj = (TextMesh) GameObject.Find("TopSpeed").GetComponent(typeof(TextMesh));
		TopSpeedObj.text = " Top Speed:  " + Mathf.Floor(TopSpeed*100) + " Kmh";
		var Position = (TextMesh) GameObject.Find("Position").GetComponent(typeof(TextMesh));
		Position.text = " Position:     " + PlayerPOS + "/" + PlayerCount;
		var WallHitsObj = (TextMesh) GameObject.Find("Collisions").GetComponent(typeof(TextMesh));
		WallHitsObj.text = " Collisions:   " + PlayerBike.CollisionCount;
		var PowerUpsObj = (TextMesh) GameObject.Find("PowerUps").GetComponent(typeof(TextMesh));
		PowerUpsObj.text = " PowerUps:  " + PlayerBike.PowerUps;
		var CreditsTotal = (TextMesh) GameObject.Find("CreditsTotal").GetComponent(typeof(TextMesh));
		// Scoring is 100 per power-up, minus 20 per collision, plus a place bonus of (4 − place
		// clamped to 1..3)×500. That bonus is 1500 for first, 1000 for second and 500 for third or
		// lower. For example, 3 power-ups, 2 collisions and second place give 300 − 40 + 1000 =
		// 1260.
		int CreditsAdded = PlayerBike.PowerUps*100 - PlayerBike.CollisionCount*20 + (4 - Mathf.Clamp(PlayerPOS, 1, 3))*500;
		if (PlayerBike.CollisionCount == 0)
			CreditsAdded += 200;
		// "Generate" races show N/A and add nothing to the stored credits.
		if (GlobalVariables.RaceType != "Generate")
		{
			CreditsTotal.text = " Credits:       " + CreditsAdded;
			GlobalVariables.Credits = GlobalVariables.Credits + CreditsAdded;
		}
		else
			CreditsTotal.text = " Credits:       " + "N/A";

		// A top-three finish on the highest unlocked track opens the next one. Finishing well on
		// an earlier track changes nothing.
		if (PlayerPOS < 4 && GlobalVariables.TrackUnlocked == GlobalVariables.SelectedTrack)
		{
			Debug.Log("TrackUnlocked");
			GlobalVariables.TrackUnlocked = GlobalVariables.TrackUnlocked + 1;
		}

		// Each "SP_" race type writes the same four results into its own set of RaceStats fields.
		// "Clean" means fewer than two collisions. A race type matching none of these blocks
		// writes nothing.
		if (GlobalVariables.RaceType == "SP_CQ")
		{
			Finished = true;
			RaceStats.CQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CQ_Clean = "Yes";
			else
				RaceStats.CQ_Clean = "Not Performed";
			RaceStats.CQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_CS")
		{
			Finished = true;
			RaceStats.CS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CS_Clean = "Yes";
			else
				RaceStats.CS_Clean = "Not Performed";
			RaceStats.CS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_CF")
		{
			Finished = true;
			RaceStats.CF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CF_Clean = "Yes";
			else
				RaceStats.CF_Clean = "Not Performed";
			RaceStats.CF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_SQ")
		{
			Finished = true;
			RaceStats.SQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.SQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.SQ_Clean = "Yes";
			else
				RaceStats.SQ_Clean = "Not Performed";
			RaceStats.SQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_SS")
		{
			Finished = true;
			RaceStats.SS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.SS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.SS_Clean = "Yes";
			else
				RaceStats.SS_Clean = "Not Performed";
			RaceStats.SS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_SF")
		{
			Finished = true;
			RaceStats.SF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.SF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.SF_Clean = "Yes";
			else
				RaceStats.SF_Clean = "Not Performed";
			RaceStats.SF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_WQ")
		{
			Finished = true;
			RaceStats.WQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.WQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.WQ_Clean = "Yes";
			else
				RaceStats.WQ_Clean = "Not Performed";
			RaceStats.WQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_WS")
		{
			Finished = true;
			RaceStats.WS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.WS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.WS_Clean = "Yes";
			else
				RaceStats.WS_Clean = "Not Performed";
			RaceStats.WS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_WF")
		{
			Finished = true;
			RaceStats.WF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.WF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.WF_Clean = "Yes";
			else
				RaceStats.WF_Clean = "Not Performed";
			RaceStats.WF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_IQ")
		{
			Finished = true;
			RaceStats.IQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.IQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.IQ_Clean = "Yes";
			else
				RaceStats.IQ_Clean = "Not Performed";
			RaceStats.IQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_IS")
		{
			Finished = true;
			RaceStats.IS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.IS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.IS_Clean = "Yes";
			else
				RaceStats.IS_Clean = "Not Performed";
			RaceStats.IS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_IF")
		{
			Finished = true;
			RaceStats.IF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.IF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.IF_Clean = "Yes";
			else
				RaceStats.IF_Clean = "Not Performed";
			RaceStats.IF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_JQ")
		{
			Finished = true;
			RaceStats.JQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.JQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.JQ_Clean = "Yes";
			else
				RaceStats.JQ_Clean = "Not Performed";
			RaceStats.JQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_JS")
		{
			Finished = true;
			RaceStats.JS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.JS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.JS_Clean = "Yes";
			else
				RaceStats.JS_Clean = "Not Performed";
			RaceStats.JS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_JF")
		{
			Finished = true;
			RaceStats.JF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.JF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.JF_Clean = "Yes";
			else
				RaceStats.JF_Clean = "Not Performed";
			RaceStats.JF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_CoQ")
		{
			Finished = true;
			RaceStats.CoQ_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CoQ_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CoQ_Clean = "Yes";
			else
				RaceStats.CoQ_Clean = "Not Performed";
			RaceStats.CoQ_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_CoS")
		{
			Finished = true;
			RaceStats.CoS_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CoS_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CoS_Clean = "Yes";
			else
				RaceStats.CoS_Clean = "Not Performed";
			RaceStats.CoS_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		if (GlobalVariables.RaceType == "SP_CoF")
		{
			Finished = true;
			RaceStats.CoF_Best = string.Empty + Minute + ":" + Second + "." + MiliSec;
			RaceStats.CoF_Place = string.Empty + PlayerPOS + "/" + PlayerCount;
			if (PlayerBike.CollisionCount < 2)
				RaceStats.CoF_Clean = "Yes";
			else
				RaceStats.CoF_Clean = "Not Performed";
			RaceStats.CoF_Top = string.Empty + Mathf.Floor(TopSpeed*100) + " Kmh";
		}

		// Set no matter which race type ran, so SetStat also runs only once for types without a
		// block above.
		Finished = true;
	}
}

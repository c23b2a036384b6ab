/*
 * Records a moving object's world position, step by step, into three AnimationCurves keyed by
 * time, and sets CurvesReady once the path has been closed into a loop. Start chooses the mode by
 * scene name: outside GenerateTrack it freezes an authored animation clip and GenerateCurves
 * scrubs through it; inside GenerateTrack, CreateTrack steers the object forward with small random
 * turns. Both coroutines call CollisionMap once per step to probe eight directions and log blocked
 * spots into CollisionMemory, and they place pickups, obstacles and markers along the way. They
 * share the step counters, PUpDist, LastPosition, TrackLenght and Progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class CurveHolder : MonoBehaviour
{
    public String CurveName;
    public String CurveNameReversed;
    public float StartPos;
    /// <summary>
    /// Copied into StartPos when GlobalVariables.Reversed is set outside the GenerateTrack scene.
    /// </summary>
    public float StartPos_Reversed;
    public AnimationCurve TransformX;
    public AnimationCurve TransformY;
    public AnimationCurve TransformZ;
    /// <summary>
    /// Set only after the final keys are added and the loop seam is smoothed; until then the curves
    /// hold a partial path.
    /// </summary>
    public bool CurvesReady;
    /// <summary>
    /// Sum of straight-line distances between consecutive sampled positions, so it grows by one
    /// segment per step and only approximates the curve's length.
    /// </summary>
    public float TrackLenght;
    /// <summary>
    /// Spacing, in steps, between random placements. Start adds 0 to 20, so the first gap is 20 to
    /// 40 steps. GenerateCurves then jitters it and clamps it to 15 to 60, and CreateTrack redraws
    /// it within 5 to 30 or 9 to 40.
    /// </summary>
    int PUpDist = 20;
    /// <summary>
    /// Step counter. In GenerateCurves it is reset only when a random pickup is placed, and
    /// otherwise it is compared against scripted positions. In CreateTrack it is never reset, so it
    /// gates the spawn point, end line, gate and meteors by absolute step.
    /// </summary>
    int CountDist;
    Material ObstacleMat;
    /// <summary>
    /// Empty object moved to the current position at the end of each GenerateCurves step, so the
    /// next step's LookAt turns the object toward the previous sample.
    /// </summary>
    GameObject LastTransform;
    GlobalVariables GlobalVariables;
    /// <summary>
    /// Clip time reached so far, written at the end of each step; CollisionMap stores it with each
    /// new hit.
    /// </summary>
    public float CurveTime;
    Vector3 LastPosition;
    /// <summary>
    /// Percent done, offset by one: i = 0 gives 1, and i at half the length gives 51.
    /// </summary>
    public int Progress;
    public int GreenP;
    public int RedP;
    public int BlueP;
    public int YellowP;
    /// <summary>
    /// Probe endpoints, refreshed at the end of every CollisionMap call. The next call's linecasts
    /// therefore run from this step's offsets back to last step's offsets, sweeping the gap between
    /// samples.
    /// </summary>
    Vector3 CollUp;
    Vector3 CollDown;
    Vector3 CollRight;
    Vector3 CollLeft;
    Vector3 CollUpRight;
    Vector3 CollUpLeft;
    Vector3 CollDownRight;
    Vector3 CollDownLeft;
    /// <summary>
    /// Index of the latest CollisionMemory entry. It advances by at most one per CollisionMap call,
    /// however many probes hit, because every hit assigns cnumberLast + 1.
    /// </summary>
    public int cnumber;
    int cnumberLast;
    /// <summary>
    /// Each entry holds x = CurveTime and y = PassAngle. Slot 0 is never written by CollisionMap,
    /// since the first hit already stores at index 1.
    /// </summary>
    public Vector2[] CollisionMemory;
    /// <summary>
    /// CreateTrack's running position, written after each forward move and restored into the
    /// transform at the start of the next step.
    /// </summary>
    Vector3 Gposition;
    /// <summary>
    /// Per-step rotation drift in whole degrees that carries over between steps.
    /// </summary>
    int lastAngleX;
    int lastAngleY;
    int lastAngleZ;
    /// <summary>
    /// Steps since the last obstacle in CreateTrack; it also fades the Navigator tint.
    /// </summary>
    int CountDist2;

	/// <summary>
	/// Runs as a coroutine. Both branches wait two frames, so neither generator begins before the
	/// third frame.
	/// </summary>
	public IEnumerator Start ()
	{
		CollisionMemory = new Vector2[100];
		LastTransform = new GameObject();
		// Found by object name, so GlobalGameVariables must be in the loaded scene before any of
		// the methods below can read settings.
		GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		if(Application.loadedLevelName != "GenerateTrack"){
	    if(GlobalVariables.Reversed)
	    {
	    CurveName = CurveNameReversed;    
	    StartPos = StartPos_Reversed;
	    }
		// Because sharedMaterial is edited, every renderer using this material turns
		// half-transparent red.
		ObstacleMat = GameObject.Find("ObstMatHelper").renderer.sharedMaterial;
		ObstacleMat.color = Color.red;
		Color b = ObstacleMat.color;
		b.a = 0.5f;
		ObstacleMat.color = b;
		PUpDist = (int)(PUpDist + Random.value * 20);
		// Playing the clip and then setting its speed to 0 freezes it, so GenerateCurves can scrub
		// it by assigning time directly.
		animation.Play(CurveName);
		animation[CurveName].speed = 0;
		// Loop wrap modes make evaluation before the first key or after the last key repeat the
		// curve, so times outside the sampled range map back onto the closed path.
		TransformX.preWrapMode = WrapMode.Loop;
		TransformY.preWrapMode = WrapMode.Loop;
		TransformZ.preWrapMode = WrapMode.Loop;
		TransformX.postWrapMode = WrapMode.Loop;
		TransformY.postWrapMode = WrapMode.Loop;
		TransformZ.postWrapMode = WrapMode.Loop;
		yield return null;
		yield return null;
		StartCoroutine (GenerateCurves());
	    }else{
		yield return null;
		yield return null;
	  	StartCoroutine(CreateTrack());	
	    }
	    
	}
	
	/// <summary>
	/// Casts eight linecasts, one per side and diagonal of a square of half-size pLength around the
	/// object in its own up/right plane. Any hit marks that side closed in OpenSides and advances
	/// cnumber. PassAngle is then derived from the open sides, and an entry is stored only when at
	/// least one probe hit.
	/// </summary>
	public void CollisionMap ()
	{
		int pLength;
		// Outside, the negative value flips every offset, so for example the up probe is cast 12
		// units below the object and the down probe 12 units above it.
		if(!GlobalVariables.Outside){
		  pLength = 3;
		}else{
		  pLength = -12;
		}
		RaycastHit a = new RaycastHit();
		// Eight flags, 1 for open and 0 for blocked, in the order up, down, right, left, up-right,
		// up-left, down-right, down-left.
		Boo.Lang.List<int> OpenSides = new Boo.Lang.List<int>();
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		OpenSides.Add(1);
		int layerMask;
		// Every layer except layer 11 can block a probe.
		layerMask = ~(1 << 11);
		// On the first call the Coll vectors are still Vector3.zero, so these casts run from
		// around the object to the world origin.
		if(Physics.Linecast (transform.position + transform.up * pLength,CollUp,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[0] = 0;
		}else{
		    Debug.DrawLine(transform.position + transform.up * pLength,CollUp,Color.blue);   
		}
		if(Physics.Linecast (transform.position - transform.up * pLength,CollDown,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[1] = 0;
		}else{
		    Debug.DrawLine(transform.position - transform.up * pLength,CollDown,Color.blue);   
		}
		if(Physics.Linecast (transform.position + transform.right * pLength,CollRight,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[2] = 0;
		}else{
		    Debug.DrawLine(transform.position + transform.right * pLength,CollRight,Color.blue);   
		}
		if(Physics.Linecast (transform.position - transform.right * pLength,CollLeft,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[3] = 0;
		}else{
		    Debug.DrawLine(transform.position - transform.right * pLength,CollLeft,Color.blue);   
		}
		
		if(Physics.Linecast (transform.position + transform.up * pLength + transform.right * pLength,CollUpRight,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[4] = 0;
		}else{
		    Debug.DrawLine(transform.position + transform.up * pLength + transform.right * pLength,CollUpRight,Color.yellow);   
		}
		if(Physics.Linecast (transform.position + transform.up * pLength - transform.right * pLength,CollUpLeft,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[5] = 0;
		}else{
		    Debug.DrawLine(transform.position + transform.up * pLength - transform.right * pLength,CollUpLeft,Color.red);   
		}
		if(Physics.Linecast (transform.position - transform.up * pLength + transform.right * pLength,CollDownRight,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[6] = 0;
		}else{
		    Debug.DrawLine(transform.position - transform.up * pLength + transform.right * pLength,CollDownRight,Color.black);   
		}
		if(Physics.Linecast (transform.position - transform.up * pLength - transform.right * pLength,CollDownLeft,out a,layerMask))
		{
		    cnumber = cnumberLast + 1;
			OpenSides[7] = 0;
		}else{
		    Debug.DrawLine(transform.position - transform.up * pLength - transform.right * pLength,CollDownLeft,Color.blue);   
		}
		
		// Each open side overwrites the one before it, so the last open side in the order wins.
		// For example, if only up (index 0) and left (index 3) are open, the result is 90. An open
		// diagonal beats any straight side, and the value stays 0 when all eight are blocked.
		int PassAngle = 0;
		
		if(OpenSides[0] != 0){ PassAngle = 180;}
		if(OpenSides[1] != 0){ PassAngle = 0;}
		if(OpenSides[2] != 0){ PassAngle = 270;}
		if(OpenSides[3] != 0){ PassAngle = 90;}
		if(OpenSides[4] != 0){ PassAngle = 225;}
		if(OpenSides[5] != 0){ PassAngle = 135;}
		if(OpenSides[6] != 0){ PassAngle = -45;}
		if(OpenSides[7] != 0){ PassAngle = 45;}
		// True only when a probe hit during this call.
		if(cnumberLast != cnumber)
		{
		    CollisionMemory[cnumber] = new Vector2(CurveTime,PassAngle);
		}
		
		cnumberLast = cnumber;
		
		// Saves this step's offsets as the targets for the next call's sweep.
		CollUp = transform.position + transform.up * pLength;
		CollDown = transform.position - transform.up * pLength;
		CollRight = transform.position + transform.right * pLength;
		CollLeft = transform.position - transform.right * pLength;
		CollUpRight = transform.position + transform.up * pLength + transform.right * pLength;
		CollUpLeft = transform.position + transform.up * pLength - transform.right * pLength;
		CollDownRight = transform.position - transform.up * pLength + transform.right * pLength;
		CollDownLeft = transform.position - transform.up * pLength - transform.right * pLength;
			
	}
	
	/// <summary>
	/// Scrubs the frozen clip in steps of 0.033201 seconds, yielding one frame per step. Because
	/// the key is added before the new time is set, the position stored at key time i is the pose
	/// applied for the previous step's clip time. A 10-second clip takes 302 steps (301 × 0.033201
	/// = 9.9935, which is still below 10).
	/// </summary>
	public IEnumerator GenerateCurves ()
	{
		// Distance pickups are pushed along their own down axis away from the path centre.
		int PupCenterDist;
		if(!GlobalVariables.Outside){
		  PupCenterDist = 5;
		}else{
		  PupCenterDist = 13;
		}
		LastPosition = transform.position;
		float i = 0;
		while (i < animation[CurveName].length)
		{
			Progress = (int)(i / animation[CurveName].length * 100 + 1);
			// Temporary marker left at this step's position. After the yield it turns to face the
			// object's new position, which gives the travel direction used to orient pickups; it
			// is destroyed at the end of the step.
			GameObject Navigator = Instantiate(Resources.Load("Navigator")) as GameObject;
			Navigator.transform.position = transform.position;
			CollisionMap();
			TransformX.AddKey(i,transform.position.x);
			TransformY.AddKey(i,transform.position.y);
			TransformZ.AddKey(i,transform.position.z);
			animation[CurveName].time = i;
			i += 0.033201f;
			CountDist++;
			yield return null;
			// Measured after the yield, so it covers the movement made during that frame.
			TrackLenght = TrackLenght + Vector3.Distance(LastPosition,transform.position);
			LastPosition = transform.position;
			transform.LookAt (LastTransform.transform);
			Navigator.transform.LookAt(transform);
			// Either places pickups at random intervals, or, in the else branch, at scripted steps
			// from the GlobalVariables arrays, where x is the step number and y is the roll angle.
			if(GlobalVariables.RandomPUPs){
			if(CountDist > PUpDist)
			{
				// Jitters the spacing by ±10 and then clamps it. For example, PUpDist 30 with
				// Random.value 0.9 gives 30 + 18 − 10 = 38.
				PUpDist = (int)(PUpDist + Random.value * 20 - 10);
				PUpDist = Mathf.Clamp(PUpDist,15,60);
				CountDist = 0;
				int RNDSelect = (int)(Random.value * 4);
				Debug.Log(RNDSelect);
				if (RNDSelect == 0){
						GameObject PUp_Speed = Instantiate(Resources.Load("PUp_Speed")) as GameObject;
						PUp_Speed.transform.position = transform.position;
						PUp_Speed.transform.rotation = Navigator.transform.rotation;
						// Keeps the Navigator's pitch and yaw and randomises only the roll around
						// the direction of travel.
						PUp_Speed.transform.localEulerAngles = new Vector3(PUp_Speed.transform.localEulerAngles.x,PUp_Speed.transform.localEulerAngles.y,Random.value * 360);
						PUp_Speed.transform.position = PUp_Speed.transform.position - PUp_Speed.transform.up * PupCenterDist;
						GreenP = GreenP + 1;
				}
				if (RNDSelect == 1){
						GameObject PUp_Breake = Instantiate(Resources.Load("PUp_Breake")) as GameObject;
						PUp_Breake.transform.position = transform.position;
						PUp_Breake.transform.rotation = Navigator.transform.rotation;
						PUp_Breake.transform.localEulerAngles = new Vector3(PUp_Breake.transform.localEulerAngles.x,PUp_Breake.transform.localEulerAngles.y,Random.value * 360);
						PUp_Breake.transform.position = PUp_Breake.transform.position - PUp_Breake.transform.up * PupCenterDist;
						RedP = RedP + 1;
				}
				if (RNDSelect == 2){
						GameObject PUp_PassShield = Instantiate(Resources.Load("PUp_PassShield")) as GameObject;
						PUp_PassShield.transform.position = transform.position;
						PUp_PassShield.transform.rotation = Navigator.transform.rotation;
						PUp_PassShield.transform.localEulerAngles = new Vector3(PUp_PassShield.transform.localEulerAngles.x,PUp_PassShield.transform.localEulerAngles.y,Random.value * 360);
						PUp_PassShield.transform.position = PUp_PassShield.transform.position - PUp_PassShield.transform.up * PupCenterDist;
						BlueP = BlueP + 1;
				}
				if (RNDSelect == 3){
						GameObject PUp_SpeedShield = Instantiate(Resources.Load("PUp_SpeedShield")) as GameObject;
						PUp_SpeedShield.transform.position = transform.position;
						PUp_SpeedShield.transform.rotation = Navigator.transform.rotation;
						PUp_SpeedShield.transform.localEulerAngles = new Vector3(PUp_SpeedShield.transform.localEulerAngles.x,PUp_SpeedShield.transform.localEulerAngles.y,Random.value * 360);
						PUp_SpeedShield.transform.position = PUp_SpeedShield.transform.position - PUp_SpeedShield.transform.up * PupCenterDist;
						YellowP = YellowP + 1; 
				}
			}
			}else{
			//POWERUPS:
			for(int i2 = 0;i2 < GlobalVariables.GreenOBSNumber.Length;i2++){
			    // CountDist has already been incremented for this step and is never reset in this
			    // branch, so x = 1 matches the first step. Entries sharing an x all place their
			    // pickups on that step.
			    if(GlobalVariables.GreenOBSNumber[i2].x == CountDist){
			    GameObject PUp_Speed = Instantiate(Resources.Load("PUp_Speed")) as GameObject;
				PUp_Speed.transform.position = transform.position;
				PUp_Speed.transform.rotation = Navigator.transform.rotation;
				PUp_Speed.transform.localEulerAngles = new Vector3(PUp_Speed.transform.localEulerAngles.x,PUp_Speed.transform.localEulerAngles.y,GlobalVariables.GreenOBSNumber[i2].y);
				PUp_Speed.transform.position = PUp_Speed.transform.position - PUp_Speed.transform.up * PupCenterDist;
				GreenP = GreenP + 1;
			    }
			  }
			  for(int i3 = 0;i3 < GlobalVariables.RedOBSNumber.Length;i3++){
			    if(GlobalVariables.RedOBSNumber[i3].x == CountDist){
			    GameObject PUp_Breake = Instantiate(Resources.Load("PUp_Breake")) as GameObject;
				PUp_Breake.transform.position = transform.position;
				PUp_Breake.transform.rotation = Navigator.transform.rotation;
				PUp_Breake.transform.localEulerAngles = new Vector3(PUp_Breake.transform.localEulerAngles.x,PUp_Breake.transform.localEulerAngles.y,GlobalVariables.RedOBSNumber[i3].y);
				PUp_Breake.transform.position = PUp_Breake.transform.position - PUp_Breake.transform.up * PupCenterDist;
				RedP = RedP + 1;
			    }
			  }
			    for(int i4 = 0;i4 < GlobalVariables.YellowOBSNumber.Length;i4++){
			    if(GlobalVariables.YellowOBSNumber[i4].x == CountDist){
			    GameObject PUp_SpeedShield = Instantiate(Resources.Load("PUp_SpeedShield")) as GameObject;
				PUp_SpeedShield.transform.position = transform.position;
				PUp_SpeedShield.transform.rotation = Navigator.transform.rotation;
				PUp_SpeedShield.transform.localEulerAngles = new Vector3(PUp_SpeedShield.transform.localEulerAngles.x,PUp_SpeedShield.transform.localEulerAngles.y,GlobalVariables.YellowOBSNumber[i4].y);
				PUp_SpeedShield.transform.position = PUp_SpeedShield.transform.position - PUp_SpeedShield.transform.up * PupCenterDist;
				YellowP = YellowP + 1;
			    }
			  }
			    for(int i5 = 0;i5 < GlobalVariables.BlueOBSNumber.Length;i5++){
			    if(GlobalVariables.BlueOBSNumber[i5].x == CountDist){
			    GameObject PUp_PassShield = Instantiate(Resources.Load("PUp_PassShield")) as GameObject;
				PUp_PassShield.transform.position = transform.position;
				PUp_PassShield.transform.rotation = Navigator.transform.rotation;
				PUp_PassShield.transform.localEulerAngles = new Vector3(PUp_PassShield.transform.localEulerAngles.x,PUp_PassShield.transform.localEulerAngles.y,GlobalVariables.BlueOBSNumber[i5].y);
				PUp_PassShield.transform.position = PUp_PassShield.transform.position - PUp_PassShield.transform.up * PupCenterDist;
				BlueP = BlueP + 1; 
			    }
			  }
			}
			Destroy(Navigator);
			CurveTime = i;
			// Moved here so that the next step's LookAt faces this sample.
			LastTransform.transform.position = transform.position;
		}
		// Adds a last key at the first i at or past the clip length, holding the final pose.
		TransformX.AddKey(i,transform.position.x);
		TransformY.AddKey(i,transform.position.y);
		TransformZ.AddKey(i,transform.position.z);
		// Gives key 0 the value of the last key so the looped curve starts and ends at the same
		// point, then smooths key 1 to ease the join.
		TransformX.MoveKey(0,TransformX[TransformX.length - 1]);
		TransformX.SmoothTangents(1,0.5f);
		TransformY.MoveKey(0,TransformY[TransformY.length - 1]);
		TransformY.SmoothTangents(1,0.5f);
		TransformZ.MoveKey(0,TransformZ[TransformZ.length - 1]);
		TransformZ.SmoothTangents(1,0.5f);
		Debug.Log("Curves Ready");
		CurvesReady = true;
	}
	
	/// <summary>
	/// Builds a random track in the GenerateTrack scene. It randomises the bike parts and colour in
	/// GlobalVariables, then moves 10 units forward per step with small random turns while i stays
	/// below 10, which is 302 steps. Along the way it keys each position, places the spawn point,
	/// end line, gate, obstacles and meteors, and moves MenuCamera with the path.
	/// </summary>
	public IEnumerator CreateTrack ()
	{
		int PupCenterDist;
		if (!GlobalVariables.Outside)
		{
            PupCenterDist = 5;
		}
		else
		{
            PupCenterDist = 13;
		}
		// Truncating Random.value × n picks an index from 0 upward; the lines that multiply by 1
		// give 0 for every value below 1.
		GlobalVariables.JetType = (int)(Random.value * 3);
		GlobalVariables.JetTypeUpgrade = (int)(Random.value * 3);
		GlobalVariables.CoolingType = (int)(Random.value * 3);
		GlobalVariables.CoolingTypeUpgrade = (int)(Random.value * 3);
		GlobalVariables.NebType = (int)(Random.value * 2);
		GlobalVariables.NebTypeUpgrade = (int)(Random.value * 2);
		GlobalVariables.PowerCellType = (int)(Random.value * 2);
		GlobalVariables.PowerCellTypeUpgrade = (int)(Random.value * 2);
		GlobalVariables.TailType = (int)(Random.value * 1);
		GlobalVariables.TailTypeUpgrade = (int)(Random.value * 1);
		GlobalVariables.UpWingsType = (int)(Random.value * 2);
		GlobalVariables.UpWingsTypeUpgrade = (int)(Random.value * 2);
		GlobalVariables.WingsType = (int)(Random.value * 2);
		GlobalVariables.WingsTypeUpgrade = (int)(Random.value * 2);
		GlobalVariables.StabilizerType = (int)(Random.value * 1);
		GlobalVariables.StabilizerTypeUpgrade = (int)(Random.value * 1);
		GlobalVariables.GlassType = (int)(Random.value * 3);
		GlobalVariables.GlassTypeUpgrade = (int)(Random.value * 3);
		// Exactly one of the red, green and blue channels is set to 1.
		int BikeColor = (int)(Random.value * 3);
		if (BikeColor == 0)
		{
            GlobalVariables.ColorRed = 1;
            GlobalVariables.ColorGreen = 0;
            GlobalVariables.ColorBlue = 0;
		}
		if (BikeColor == 1)
		{
            GlobalVariables.ColorRed = 0;
            GlobalVariables.ColorGreen = 1;
            GlobalVariables.ColorBlue = 0;
		}
		if (BikeColor == 2)
		{
            GlobalVariables.ColorRed = 0;
            GlobalVariables.ColorGreen = 0;
            GlobalVariables.ColorBlue = 1;
		}
		// Step at which the last meteor group was placed.
		int MetCountDist = 0;
		float i = 0;
		while (i < 10)
		{
			// For example, i = 5 gives 51.
			Progress = (int)(i / 10 * 100 + 1);
			CollisionMap();
			GameObject Navigator = Instantiate(Resources.Load("Navigator")) as GameObject;
			Navigator.transform.position = transform.position;
			// Tint alpha is 0.6 − 0.1 × CountDist2, clamped to 0.05–0.4: 0.4 for 0 to 2 steps, 0.3
			// at 3, 0.1 at 5, and 0.05 from 6 on.
			Navigator
				.renderer.material.SetColor("_TintColor",new Color(1,1,1,Mathf.Clamp(0.6f - CountDist2 * 0.1f,0.05f,0.4f)));
			// Restoring Gposition discards any movement applied to the transform during the
			// yielded frame, so the path follows only the steering below. CollisionMap above
			// probes from the position before this reset.
			transform.position = Gposition;
			TransformX.AddKey(i,transform.position.x);
			TransformY.AddKey(i,transform.position.y);
			TransformZ.AddKey(i,transform.position.z);
			// Each axis drifts by a random amount in [−2.5, 2.5] and is truncated to a whole
			// degree; for example, 3 + 1.7 gives 4. X and Z stay within ±5 degrees per step, and Y
			// is clamped to 0, so the path never yaws.
			lastAngleX = (int)(lastAngleX + (Random.value * 5 - 2.5f));
			lastAngleX = Mathf.Clamp(lastAngleX,-5,5);
			lastAngleY = (int)(lastAngleY + (Random.value * 5 - 2.5f));
			lastAngleY = Mathf.Clamp(lastAngleY,0,0);
			lastAngleZ = (int)(lastAngleZ + (Random.value * 5 - 2.5f));
			lastAngleZ = Mathf.Clamp(lastAngleZ,-5,5);
			transform.Rotate(lastAngleX,lastAngleY,lastAngleZ,Space.Self);
			transform.position = transform.position + transform.forward * 10;
			Gposition = transform.position;
			Navigator.transform.LookAt (transform);
			//Respawns
			if(CountDist == 0){
			GameObject PS = GameObject.Find("PlayerSpawn");
			PS.transform.position = transform.position;
			PS.transform.rotation = transform.rotation;
			}
			// On step 15, TrackEndLine is placed at this point, facing back against the Navigator.
			if(CountDist == 15){
			GameObject TEL = GameObject.Find("TrackEndLine");
			TEL.transform.position = transform.position;
			TEL.transform.rotation = Navigator.transform.rotation;
			TEL.transform.Rotate(TEL.transform.up * 180);
			}
			//Gate
			if(CountDist == 300){
			GameObject Gate = Instantiate(Resources.Load("SpaceGate")) as GameObject;
			Gate.transform.position = transform.position;
			Gate.transform.rotation = Navigator.transform.rotation;
			Gate.transform.Rotate(Vector3.up * 180,Space.Self);
			}
			//Generators:
			if(CountDist2 > PUpDist && CountDist < 260)
			{
				// The new spacing is a random value in [−15, 15] clamped to 5–30 inside or 9–40
				// outside, so any draw below the minimum becomes the minimum: −7 gives 5 inside.
				PUpDist = (int)(Random.value * 30 - 15);
				if(!GlobalVariables.Outside){
				PUpDist = Mathf.Clamp(PUpDist,5,30);
				}else{
				  PUpDist = Mathf.Clamp(PUpDist,9,40);
				}
				CountDist2 = 0;
				// Picks one of three obstacle kinds, each with an inside and an outside prefab.
				int RNDSelect = (int)(Random.value * 3);
				Debug.Log(RNDSelect);
				if (RNDSelect == 0){
					if(!GlobalVariables.Outside){
						GameObject Obstacle = Instantiate(Resources.Load("Obst_HR")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
					}else{
						GameObject Obstacle = Instantiate(Resources.Load("Obst_Out1")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
						Obstacle.transform.Rotate(Vector3.right * 90,Space.Self);
					}
				}
				if (RNDSelect == 1){
				    if(!GlobalVariables.Outside){
						GameObject Obstacle = Instantiate(Resources.Load("Obst_HR")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
						Obstacle.transform.Rotate(Vector3.right * 90,Space.Self);
						// After being tipped 90 degrees, this obstacle is also shifted 6 units
						// along its own right axis.
						Obstacle.transform.position = Obstacle.transform.position + Obstacle.transform.right * 6;
				    }else{
						GameObject Obstacle = Instantiate(Resources.Load("Obst_Out2")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
						Obstacle.transform.Rotate(Vector3.right * 90,Space.Self);
				    }
				}
				if (RNDSelect == 2){
					if(!GlobalVariables.Outside){
						GameObject Obstacle = Instantiate(Resources.Load("Obst_Cross")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
						Obstacle.transform.Rotate(Vector3.right * 90,Space.Self);
				    }else{
						GameObject Obstacle = Instantiate(Resources.Load("Obst_Out3")) as GameObject;
						Obstacle.transform.position = transform.position;
						Obstacle.transform.rotation = Navigator.transform.rotation;
						Obstacle.transform.localEulerAngles = new Vector3(Obstacle.transform.localEulerAngles.x,Obstacle.transform.localEulerAngles.y,Random.value * 360);
						Obstacle.transform.Rotate(Vector3.right * 90,Space.Self);
				    }
				}
			}
			// The scene's MenuCamera rides along with the generation point while looking at the
			// world origin.
			GameObject cam = GameObject.Find("MenuCamera");
			cam.transform.position = transform.position;
			cam.transform.LookAt(new Vector3(0,0,0));
			animation[CurveName].time = i;
			i += 0.033201f;
			CountDist++;
			CountDist2++;
			yield return null;
			TrackLenght = TrackLenght + Vector3.Distance(LastPosition,transform.position);
			LastPosition = transform.position;
			Navigator.transform.LookAt (transform);
			//Meteory:
			if (CountDist - MetCountDist > 20)
			{
                GameObject met = Instantiate(Resources.Load("Meteors")) as GameObject;
                met.transform.position = transform.position;
                met.transform.rotation = Navigator.transform.rotation;
                met.transform.Rotate(met.transform.right * 90);
                MetCountDist = CountDist;
			}
			CurveTime = i;
		}
		// Closes the loop in the same way as GenerateCurves. The wrap modes are set here because
		// Start's GenerateTrack branch does not set them.
		TransformX.AddKey(i,transform.position.x);
		TransformY.AddKey(i,transform.position.y);
		TransformZ.AddKey(i,transform.position.z);
		TransformX.MoveKey(0,TransformX[TransformX.length - 1]);
		TransformX.SmoothTangents(1,0.5f);
		TransformY.MoveKey(0,TransformY[TransformY.length - 1]);
		TransformY.SmoothTangents(1,0.5f);
		TransformZ.MoveKey(0,TransformZ[TransformZ.length - 1]);
		TransformZ.SmoothTangents(1,0.5f);
		TransformX.preWrapMode = WrapMode.Loop;
		TransformY.preWrapMode = WrapMode.Loop;
		TransformZ.preWrapMode = WrapMode.Loop;
		TransformX.postWrapMode = WrapMode.Loop;
		TransformY.postWrapMode = WrapMode.Loop;
		TransformZ.postWrapMode = WrapMode.Loop;
		Debug.Log("Curves Ready");
		CurvesReady = true;
	}
}

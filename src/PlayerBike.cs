/*
 * Drives the player's bike on each physics step. Ride eases the bike toward a pose taken from the
 * rear detector, CameraControll runs a speed-dependent chase camera, and Momentum, at most ten
 * times a second, turns heading change into extra speed. Speed itself lives on the shared
 * FrontDetector, which pickups, crashes, the countdown and the finish all adjust. OnGUI marks the
 * nearest visible Target. The trigger handlers apply crash penalties unless a GlobalVariables
 * shield flag is set. All of these use the scene objects that Start caches.
 */
using UnityEngine;
[System.Serializable]
public class PlayerBike : MonoBehaviour
{
    public Transform RearDetectorT;
    public Transform FrontDetectorT;
    public Transform MomentumHelper;
    public Transform BarrierPulse;
    public Statistics Statistics;
    public GameObject Counter;
    /// <summary>
    /// rotationZ holds the accumulated steering roll in degrees. Ride writes it over the rear
    /// detector's z angle.
    /// </summary>
    public float rotationZ;
    public float rotationZ_Collider;
    public ParticleEmitter LeftExhaust;
    public ParticleEmitter RightExhaust;
    public AudioClip TurbineL;
    public AudioClip TurbineS;
    public AudioClip TurbineH;
    public AudioClip CrashS;
    private AudioSource TurbineLow;
    private AudioSource TurbineStart;
    private AudioSource TurbineHigh;
    private float rotationZLast;
    private Joystick LeftJoystick;
    private Joystick RightJoystick;
    private FrontDetector FD;
    private TextMesh GT;
    private GlobalVariables GlobalVariables;
    public AnimationCurve TrackCurvePX;
    public AnimationCurve TrackCurvePY;
    public AnimationCurve TrackCurvePZ;
	public int CollisionCount;
	public int PowerUps;
    public ParticleEmitter SmokeEmitor;
	public float Penetreability;
	public float Steering;
    //
    private int HelperLast;
    Vector3 currentPosition;
    Vector3 wantedPosition;
    Quaternion currentRotation;
    Quaternion wantedRotation;
    Quaternion finalRotation;
    /// <summary>
    /// SmoothControll is the ramped steering input, kept within [-1, 1].
    /// </summary>
    private float SmoothControll;
    
    public Camera thisCamera;
    public Transform CamTransform;
    public Transform camTarget;
    public Transform camWatch;
    Vector3 camOrigPosition;
    Quaternion camOrigRotation;
    Vector3 camWantedPosition;
    Quaternion camWantedRotation;
    private Quaternion camRotationHelper;
    private int Speed;
    private int SpeedLast;
    private float MSpeed;
    private float Mdiff;
    /// <summary>
    /// ForwardMod is a camera pull-back offset that speed changes push and a spring draws back
    /// toward 0.
    /// </summary>
    private float ForwardMod;
    private int InputValue;
    //
    public Texture GmeterImage;
    public Texture BarImage;
    public Texture TargetImage;
    public GameObject ClosestOponent;
    public int TargetDistance;
    //    
    private Vector3 eulerAnglesLast;
    private int Gmeter;
    private int GmeterLast;

	public void  Start (){
        Debug.Log("Bike script Running");

        GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        Statistics = (Statistics)GameObject.Find("Statistics").GetComponent("Statistics");

        LeftJoystick = (Joystick)GameObject.Find("LeftJoystick").GetComponent("Joystick");
        RightJoystick = (Joystick)GameObject.Find("RightJoystick").GetComponent("Joystick");
        FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
        Counter = GameObject.Find("RaceStarter");

        var helperCount = 0;
        foreach (GameObject Player in GameObject.FindGameObjectsWithTag("Player"))
        {
            helperCount++;
        }

        // The bike and both detectors move back 5 units for each Player-tagged object found, along
        // their own forward axes. For example, 3 found gives 15 units.
        FrontDetectorT.position -= FrontDetectorT.forward * helperCount * 5;
        RearDetectorT.position -= RearDetectorT.forward * helperCount * 5;
        transform.position -= transform.forward * helperCount * 5;

        GT = (TextMesh)Counter.GetComponent(typeof(TextMesh));

       GameObject Helper = new GameObject("TurbineSound");
       Helper.transform.position = transform.position;
       Helper.transform.parent = transform;

        // All three sources share one child object. FixedUpdate cross-fades the low and high loops
        // by speed, while the start clip plays once at half volume and is replayed on crashes.
        TurbineLow = (AudioSource)Helper.AddComponent(typeof(AudioSource));
        TurbineLow.clip = TurbineL;
        TurbineLow.spread = 360;
        TurbineLow.dopplerLevel = 0.0f;
        TurbineLow.minDistance = 3.0f;
        TurbineLow.maxDistance = 100;
        TurbineLow.volume = 1.0f;
        TurbineLow.loop = true;
        TurbineLow.Play();

        TurbineHigh = (AudioSource)Helper.AddComponent(typeof(AudioSource));
        TurbineHigh.clip = TurbineH;
        TurbineHigh.spread = 360;
        TurbineHigh.dopplerLevel = 0.0f;
        TurbineHigh.minDistance = 3.0f;
        TurbineHigh.maxDistance = 100;
        TurbineHigh.volume = 1.0f;
        TurbineHigh.loop = true;
        TurbineHigh.Play();

        TurbineStart = (AudioSource)Helper.AddComponent(typeof(AudioSource));
        TurbineStart.clip = TurbineS;
        TurbineStart.dopplerLevel = 0.0f;
        TurbineStart.spread = 360;
        TurbineStart.minDistance = 3.0f;
        TurbineStart.maxDistance = 100;
        TurbineStart.volume = 0.5f;
        TurbineStart.loop = false;
        TurbineStart.Play();


        CurveHolder TrackCurve_Helper = (CurveHolder)GameObject.Find("TrackCurve").GetComponent("CurveHolder");

        TrackCurvePX = TrackCurve_Helper.TransformX;
        TrackCurvePY = TrackCurve_Helper.TransformY;
        TrackCurvePZ = TrackCurve_Helper.TransformZ;

        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            // DontRequireReceiver lets objects that have no PlayerReady method be passed over
            // without an error.
            go.SendMessage("PlayerReady", SendMessageOptions.DontRequireReceiver);
        }

        SmokeEmitor = (ParticleEmitter)transform.Find("SmokeTrail").GetComponent("EllipsoidParticleEmitter");

		
		// For example, GlassType 2 and NebType 4 give 0.16 + 0.1 = 0.26, which cuts the normal
		// crash loss from 0.5 to 0.37.
		Penetreability = GlobalVariables.GlassType*0.08f +GlobalVariables.NebType*0.025f;
		// This value is added to the base steering rate of 8. WingsType 2 and UpWingsType 1 give
		// 1.5, so each step turns SmoothControll × 9.5 degrees.
		Steering = GlobalVariables.WingsType*0.5f + GlobalVariables.UpWingsType*0.5f;
	}

	public void  FixedUpdate (){
        
        Ride();
        CameraControll();

        // Cross-fade examples: Speed 0 gives low 0.5 and high 0, and Speed 0.7 gives low 0.3 and
        // high 0.2. From Speed 1.0 up, only the high loop plays, at 0.5.
        TurbineLow.volume = Mathf.Clamp(1- FD.Speed,0.0f,0.5f );
        TurbineHigh.volume = Mathf.Clamp(-0.5f + FD.Speed, 0.0f, 0.5f);

        // Until the RaceStarter text reads GO, Speed is reset to 0 after every Ride, which holds
        // the bike during the countdown.
        if (GT.text != "GO")
            FD.Speed = 0;
        else
            SmokeEmitor.emit = true;

        //calculate g-meter

        int Helper = (int)(Time.time*10);

        // Momentum runs only when the tenth-second count changes. At 3.47 s and 3.49 s both give
        // 34, so one call happens, and 3.51 s gives 35, so it runs again.
        if (HelperLast != Helper)
        Momentum();
        
        HelperLast = Helper;


	}

    public void Ride()
    {


        // This restores the eased rotation saved at the end of the last call and samples it as the
        // start pose. The transform is then reused to build the target pose.
        transform.rotation = finalRotation;

        currentPosition = transform.position;
        currentRotation = transform.rotation;

        transform.position = RearDetectorT.position;
        transform.rotation = RearDetectorT.rotation;
        Vector3 angles = transform.eulerAngles;
        angles.z = rotationZ;
        transform.eulerAngles = angles;

        //////////////////////////////////
        //adding precision to steering
        if ((LeftJoystick.tapCount - RightJoystick.tapCount) > 0 || Input.GetAxis("Horizontal") < 0)
            SmoothControll -= 0.16f * Time.deltaTime * 50;

        // Each direction check moves SmoothControll by 0.16 per step at a 0.02 s step. Left taps
        // outnumbering right taps, or a negative axis, steer left, and opposite inputs cancel.
        if ((LeftJoystick.tapCount - RightJoystick.tapCount) < 0 || Input.GetAxis("Horizontal") > 0)
            SmoothControll += 0.16f * Time.deltaTime * 50;

        // With no input at all, SmoothControll walks back one step toward 0, snaps to 0 inside
        // ±0.16, and is then damped by 0.95.
        if ((LeftJoystick.tapCount - RightJoystick.tapCount) == 0 && Input.GetAxis("Horizontal") == 0)
        {
            if (SmoothControll > 0.16f)
                SmoothControll -= 0.16f * Time.deltaTime * 50;
            else
                if (SmoothControll < -0.16f)
                    SmoothControll += 0.16f * Time.deltaTime * 50;
                else
                    SmoothControll = 0;
            SmoothControll *= 0.95f;
        }

        SmoothControll = Mathf.Clamp(SmoothControll, -1.0f, 1.0f);

        // A collider impulse fades out geometrically: 10 adds 10, then 9, then 8.1, approaching
        // 100 degrees in total.
        rotationZ += rotationZ_Collider;
        rotationZ_Collider *= 0.9f;
        //////////////////////////////////

        if (GlobalVariables.Outside == false)
        {
            if (GlobalVariables.Gyro)
                rotationZ += SmoothControll * (8 + Steering) - Input.acceleration.y * 16;
            else
                rotationZ += SmoothControll * (8 + Steering);


            // The change in roll since the last step turns the bike by 2.5 degrees per degree,
            // split by the current roll. At z = 0 it all goes to y. At z = 90 it all goes to x,
            // with the sign reversed.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x + (rotationZ - rotationZLast) * 2.5f * Mathf.Cos((transform.eulerAngles.z + 90) * Mathf.Deg2Rad) * Time.deltaTime * 50, transform.eulerAngles.y + (rotationZ - rotationZLast) * 2.5f * Mathf.Cos((transform.eulerAngles.z) * Mathf.Deg2Rad) * Time.deltaTime * 50, transform.eulerAngles.z);
            wantedRotation = transform.rotation;

            transform.position -= transform.up * 5.5f;
        }
        else
        {
            // In the Outside case the steering signs are reversed and the bike sits 14 units above
            // the detector instead of 5.5 below it.
            if (GlobalVariables.Gyro)
                rotationZ -= SmoothControll * (8 + Steering) - Input.acceleration.y * 16;
            else
                rotationZ -= SmoothControll * (8 + Steering);

            transform.eulerAngles = new Vector3(transform.eulerAngles.x - (rotationZ - rotationZLast) * 2.5f * Mathf.Cos((transform.eulerAngles.z + 90) * Mathf.Deg2Rad) * Time.deltaTime * 50, transform.eulerAngles.y - (rotationZ - rotationZLast) * 2.5f * Mathf.Cos((transform.eulerAngles.z) * Mathf.Deg2Rad) * Time.deltaTime * 50, transform.eulerAngles.z);
            wantedRotation = transform.rotation;

            wantedRotation = transform.rotation;

            transform.position += transform.up * 14;

        }
        wantedPosition = transform.position;

        // The bike eases toward the target instead of snapping. At a 0.02 s step, position covers
        // 30% of the gap and rotation covers 11.2%.
        transform.position = Vector3.Lerp(currentPosition, wantedPosition, 15 * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(currentRotation, wantedRotation, 5.6f * Time.deltaTime);



        rotationZLast = rotationZ;


        finalRotation = transform.rotation;

        /////////
        if (Statistics.ActualLap > Statistics.LapCount)
        {
            // After the last lap, Speed bleeds off by 0.025 per step down to 0, so a Speed of 1.0
            // stops in 40 steps.
            FD.Speed -= 0.025f;
            if (FD.Speed < 0)
                FD.Speed = 0;
        }

        if (FD.Speed < 0.006f)
        {
            LeftExhaust.localVelocity = new Vector3(0, 0, 0);
            RightExhaust.localVelocity = new Vector3(0, 0, 0);
        }
        else
        {
            // Exhaust tilt follows steering on one side only. SmoothControll 0.5 turns the left
            // nozzle to 15 degrees and leaves the right at 0, while -0.5 turns the right nozzle to
            // -15.
            LeftExhaust.transform.localEulerAngles = new Vector3(84, -Mathf.Clamp(-SmoothControll, -1, 0) * 30, 1.07f);
            RightExhaust.transform.localEulerAngles = new Vector3(84, -Mathf.Clamp(-SmoothControll, 0, 1) * 30, 1.07f);

            LeftExhaust.localVelocity = new Vector3(0, -0.4f - FD.Speed * 0.2f, 0);
            RightExhaust.localVelocity = new Vector3(0, -0.4f - FD.Speed * 0.2f, 0);
        }


    }

    public void CameraControll()
    {
        // This writes back thisCamera's rotation as it was saved at the end of the previous call,
        // before the LookAt.
        CamTransform.transform.rotation = camRotationHelper;

        Speed = (int)(FD.Speed * 100);

        // At a 0.02 s step, Speed 100 widens the view to 72.5 degrees. Speed 500 would give 132.5,
        // which is clamped to 115.
        thisCamera.fieldOfView = 70 + Speed * Speed * 0.00025f * Time.deltaTime * 50;

        thisCamera.fieldOfView = Mathf.Clamp(thisCamera.fieldOfView, 70, 115);

        InputValue = Speed - SpeedLast;

        // This works as a damped spring kicked by speed changes. A jump of 10 from rest gives
        // MSpeed 10, ForwardMod 10 and then MSpeed 1. On later steady steps the -0.1 × ForwardMod
        // pull draws ForwardMod back toward 0.
        if (Mathf.Abs(InputValue) > Mathf.Abs(MSpeed))
            MSpeed = InputValue;

        Mdiff = 0 - ForwardMod;

        MSpeed += Mdiff * 0.1f;

        ForwardMod += MSpeed;

        MSpeed *= 0.1f;

        camOrigPosition = CamTransform.transform.position;
        camOrigRotation = CamTransform.transform.rotation;

        camWantedRotation = camTarget.rotation;
        // The chase distance shrinks with speed, from 4.6 units at rest to 4.37 at Speed 100. The
        // camera also sits 1.2 units up and a further ForwardMod × 0.05 back, which is 0.5 units
        // for ForwardMod 10.
        camWantedPosition = camTarget.position - CamTransform.transform.forward * (4.6f * (1 - Speed * Speed * 0.000005f)) + CamTransform.transform.up * 1.2f;
        camWantedPosition -= ForwardMod * CamTransform.forward * 0.05f;

        // Position moves 60% of the way on every call whatever the frame time, while rotation uses
        // 4 × Time.deltaTime.
        CamTransform.transform.position = Vector3.Lerp(CamTransform.transform.position, camWantedPosition, 0.6f);
        CamTransform.transform.rotation = Quaternion.Lerp(camOrigRotation, camWantedRotation, 4f * Time.deltaTime);
        camRotationHelper = thisCamera.transform.rotation;

        CamTransform.transform.LookAt(camWatch, thisCamera.transform.up);

        SpeedLast = Speed;
    }

    public void OnGUI()
    {

        // The nearest Target-tagged object within 5000 units and in front of the camera (screen z
        // > 0) becomes ClosestOponent. Distances are truncated to whole units.
        TargetDistance = 5000;

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Target"))
        {
            if (go.transform)
            {
                int Distance = (int)Vector3.Distance(go.transform.position, transform.position);
                Vector3 pos = Camera.main.WorldToScreenPoint(go.transform.position);

                if (Distance < TargetDistance && pos.z > 0)
                {
                    TargetDistance = Distance;
                    ClosestOponent = go;

                }

            }


        }

        if (ClosestOponent)
        {
            // GUI rects measure y from the top, while WorldToScreenPoint measures from the bottom.
            // A point at (400, 300) on a 640-high screen draws the 64×64 marker at (368, 308).
            Vector3 Pos = Camera.main.WorldToScreenPoint(ClosestOponent.transform.position);
            if (Pos.z > 0)
                GUI.DrawTexture(new Rect(Pos.x - 32, Screen.height - Pos.y - 32, 64, 64), TargetImage);
        }
    }

    public void Momentum()
    {
        // DeltaAngle(current, last) gives last minus current within [-180, 180]. Yaw change is
        // weighted by sin of the roll and pitch change by sin(roll + 90). Both are then scaled by
        // 10 and truncated.
        int deltaY = (int)(Mathf.DeltaAngle(transform.eulerAngles.y, eulerAnglesLast.y) * 10 * Mathf.Sin(transform.eulerAngles.z * Mathf.Deg2Rad));
        int deltaX = (int)(Mathf.DeltaAngle(transform.eulerAngles.x, eulerAnglesLast.x) * 10 * Mathf.Sin((transform.eulerAngles.z + 90) * Mathf.Deg2Rad));

        Gmeter = deltaY + deltaX;

        // Example: a 5-degree yaw change at roll 90 gives 50, and averaging with a previous 20
        // gives 35. That adds 0.0035 to Speed; after the clamp the gain is at most 0.01 per call.
        Gmeter = (int)Mathf.Lerp(GmeterLast, Gmeter, 0.5f);

        Gmeter = Mathf.Clamp(Gmeter, 0, 100);

        FD.Speed = FD.Speed + Gmeter * 0.0001f;



        GmeterLast = Gmeter;

        eulerAnglesLast = transform.eulerAngles;
    }

    public void OnTriggerEnter(Collider Coll)
    {
        // With the speed shield up, every trigger entered, whatever its tag, adds 0.1 to Speed and
        // skips the crash branch.
        if (GlobalVariables.SpeedShieldMode)
            FD.Speed = FD.Speed + 0.1f;
        else
        if (Coll.tag != "Player" && Coll.tag != "PCollider" && Coll.tag != "Track" && Coll.tag != "Finish" && Coll.tag != "PUp" && !GlobalVariables.PassShieldMode)
        {
            // A crash counts only for tags outside the excluded list, and only while the pass
            // shield is off.
            CollisionCount++;

            if (GlobalVariables.Vibrations != 0)
                iPhoneUtils.Vibrate();

            // At low speed the start sound replays from Speed × 10 seconds in, for example from
            // 0.3 s at Speed 0.03.
            if (FD.Speed < 0.05f)
            {
                TurbineStart.Play();
                TurbineStart.time = FD.Speed * 10;
            }

            thisCamera.animation.Stop();
            thisCamera.animation.Play("CameraCalm");
            // The shake weight is Speed × 0.5 - 0.5, so it is 0 at Speed 1 and 0.3 at Speed 1.6.
            thisCamera.animation.Blend("CameraShake", FD.Speed * 0.5f - 0.5f, 0);

            GameObject Helper = new GameObject("CrashSound");
            Helper.transform.position = transform.position;
            Helper.transform.parent = transform;

            AudioSource Source = (AudioSource)Helper.AddComponent(typeof(AudioSource));
            Source.clip = CrashS;
            Source.spread = 360;
            Source.dopplerLevel = 0.0f;
            Source.minDistance = 3.0f;
            Source.maxDistance = 100;
            Source.volume = 1.0f;
            Source.loop = false;
            Source.Play();
            
            Destroy (Helper,Source.clip.length);
            Transform Helper1 = null;

            // In multiplayer the pulse is created through Network.Instantiate in group 0 so that
            // connected peers get it too. Either way it appears 2 units ahead of the bike and is
            // parented to it.
            if (GlobalVariables.SinglePlayer == false)
                Helper1 = (Transform)Network.Instantiate(BarrierPulse, transform.position + transform.forward * 2, transform.rotation, 0);
            else
                Helper1 = (Transform)Instantiate(BarrierPulse, transform.position + transform.forward * 2, transform.rotation);

            Helper1.parent = transform;

            // Normal mode instead subtracts 0.5 - Penetreability × 0.5 and clamps to [0, 500].
            // Speed 0.3 with Penetreability 0.26 loses 0.37 and ends at 0.
            if (GlobalVariables.HardCoreMode)
            {
                FrontDetectorT.position = FrontDetectorT.position + FrontDetectorT.forward * 2;
                FD.Speed = -0.1f;
                Statistics.Dist -= 0.0018f;
            }
            else
                FD.Speed = Mathf.Clamp(FD.Speed - (0.5f - Penetreability * 0.5f), 0, 500);

        }


    }

    public void OnTriggerStay(Collider Coll)
    {
        // This runs on every physics step while a collider outside the excluded tags overlaps and
        // neither shield is on. The start sound restarts each step, and hard-core mode repeats its
        // penalty, pushing the front detector 2 more units forward each step.
        if (Coll.tag != "Player" && Coll.tag != "PCollider" && Coll.tag != "Track" && Coll.tag != "Finish" && Coll.tag != "PUp" && !GlobalVariables.PassShieldMode && !GlobalVariables.SpeedShieldMode)
        {
            TurbineStart.Play();
            TurbineStart.time = FD.Speed * 10;
            if (GlobalVariables.HardCoreMode)
            {
                FrontDetectorT.position = FrontDetectorT.position + FrontDetectorT.forward * 2;
                FD.Speed = -0.1f;
                Statistics.Dist -= 0.0018f;
            }
        }

    }
}

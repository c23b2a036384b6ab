/*
 * Drives a single-player computer opponent along a track described by three AnimationCurves that
 * give x, y and z for a scalar track parameter. Once the race-start TextMesh reads "GO", each
 * FixedUpdate advances AIPosition at a speed adapted to the player's FrontDetector. It places this
 * object on the curve and a hidden rear helper just behind it, then steers a visible ghost bike
 * toward one of four helper transforms around that rear helper. Linecasts around the ghost push
 * SideDetection sideways, and a coroutine started from Update detects passes through colliders,
 * cutting speed and playing a sound. Start must run first, because it builds the helpers and the
 * ghost; outside single player it destroys the object instead.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AIOponents : MonoBehaviour
{
    private GameObject Counter;
    private TextMesh GT;
    private GameObject RearAI;
    private GameObject GhostAI;
    /// <summary>
    /// Parameter along the track curves; it keeps growing across laps, and the lap count and
    /// per-lap position are derived from it.
    /// </summary>
    public float AIPosition;
    /// <summary>
    /// AIPosition minus the laps already completed, compared against TrackC.CollisionMemory
    /// entries.
    /// </summary>
    public float AIPositionLap;
    public float AIPositionReversed;
    /// <summary>
    /// Reset to zero before GO, clamped to 1..500 on a collision and otherwise capped at 1.05 times
    /// PlayerTopSpeed.
    /// </summary>
    public float Speed;
    /// <summary>
    /// Sideways push from the four linecasts; it decays by 10% each physics step, and trail
    /// steering only runs while its magnitude is under 0.2.
    /// </summary>
    public float SideDetection;
    public int InitRotation;
    public float ActivationTime = 3;
    public int StartPos;
    public float Steering = 1;
    public float TrailOffset;
    public float Acceleration = 0.006f;
    public float TopSpeed = 4.5f;
    /// <summary>
    /// In Start these replace TopSpeed and AdaptSpeed when GlobalVariables.Outside is set.
    /// </summary>
    public float TopSpeedOutside = 4.5f;
    public float AdaptSpeed = 2;
    public float AdaptSpeedOutside = 2;
    public float AdaptWin = 0.006f;
    public float AdaptLose = 0.0005f;
    /// <summary>
    /// Saves the chosen helper's rotation so the roll added each step can be undone afterwards.
    /// </summary>
    private Quaternion TrailWantedInitRotation;
    private float RaceStarted;
    public AudioClip CrashS;
    public AudioClip BarrierS;
    private GameObject Trail_Up;
    private GameObject Trail_Down;
    private GameObject Trail_Left;
    private GameObject Trail_Right;
    private GameObject Trail_Wanted;
    private GameObject Trail_Obst;
    /// <summary>
    /// Helper world positions from the previous physics step; the distances to them pick the helper
    /// that moved most.
    /// </summary>
    private Vector3 Up_Last;
    private Vector3 Down_Last;
    private Vector3 Left_Last;
    private Vector3 Right_Last;
    private Statistics Stat;
    private float PlayerTopSpeed;
    private bool RaceInProgress;
    private FrontDetector FD;
    private CurveHolder TrackC;
    public AnimationCurve TrackCurvePX;
    public AnimationCurve TrackCurvePY;
    public AnimationCurve TrackCurvePZ;
    private GlobalVariables GlobalVariables;
    private float Penetreability;
    private PlayerBike PBike;
    public int AILaps;
    public Vector3 LastPosition;
    /// <summary>
    /// Seconds since the last collision response; a new response needs more than 1.5.
    /// </summary>
    private float CollisionTime;
    private int cnumber;
    /// <summary>
    /// Index into TrackC.CollisionMemory of the next obstacle entry; wraps to 0 after
    /// TrackC.cnumber.
    /// </summary>
    public int ObstacleNumber;
    /// <summary>
    /// Finds shared objects by name, so GlobalGameVariables, TrackCurve and Statistics must exist
    /// when this runs.
    /// </summary>
    public virtual void Start()
    {
        GlobalVariables = GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables") as GlobalVariables;
        // Clearing enabled stops the update methods from running before the destroy takes effect.
        if (!GlobalVariables.SinglePlayer)
        {
            Debug.Log("kill");
            Destroy(gameObject);
            enabled = false;
        }
        else
        {
            if (GlobalVariables.Outside)
            {
                AdaptSpeed = AdaptSpeedOutside;
                TopSpeed = TopSpeedOutside;
            }

            if (GlobalVariables.Reversed) AIPosition = AIPositionReversed;
            TrackC = GameObject.Find("TrackCurve").GetComponent("CurveHolder") as CurveHolder;
            TrackCurvePX = TrackC.TransformX;
            TrackCurvePY = TrackC.TransformY;
            TrackCurvePZ = TrackC.TransformZ;

            // Staggers the grid: each start slot moves the opponent 0.005 back, e.g. StartPos 3
            // starts 0.015 behind AIPosition.
            AIPosition -= StartPos * 0.005f;
            Stat = GameObject.Find("Statistics").GetComponent("Statistics") as Statistics;

            // Empty helper placed behind this object each step; it looks at this object and
            // carries the four trail helpers as children.
            RearAI = new GameObject();

            GhostAI = Instantiate(Resources.Load("NetworkGhost")) as GameObject;
            // Rounds two random values to 0 or 1 and scales them by 0.5, picking one of four
            // texture quadrants: (0,0), (0.5,0), (0,0.5) or (0.5,0.5).
            GhostAI.transform.Find("Bike").renderer.material.SetTextureOffset("_MainTex", new Vector2(Mathf.Round(UnityEngine.Random.value) * 0.5f,
				   Mathf.Round(UnityEngine.Random.value) * 0.5f));

            Trail_Up = new GameObject();
            Trail_Down = new GameObject();
            Trail_Left = new GameObject();
            Trail_Right = new GameObject();
            Trail_Obst = new GameObject();
            Trail_Obst.name = "Trail_Obst";

            // Puts the helpers 3 units above, below, left and right of RearAI, with rolls of -180,
            // 0, -90 and +90 degrees.
            Trail_Up.transform.position = RearAI.transform.position;
            Trail_Up.transform.position += RearAI.transform.up * 3;
            Trail_Down.transform.position = RearAI.transform.position;
            Trail_Down.transform.position -= RearAI.transform.up * 3;
            Trail_Left.transform.position = RearAI.transform.position;
            Trail_Left.transform.position -= RearAI.transform.right * 3;
            Trail_Right.transform.position = RearAI.transform.position;
            Trail_Right.transform.position += RearAI.transform.right * 3;

            Trail_Up.transform.localEulerAngles = new Vector3(Trail_Up.transform.localEulerAngles.x, Trail_Up.transform.localEulerAngles.y, Trail_Up.transform.localEulerAngles.z - 180);
            Trail_Down.transform.localEulerAngles = new Vector3(Trail_Down.transform.localEulerAngles.x, Trail_Down.transform.localEulerAngles.y, Trail_Down.transform.localEulerAngles.z);
            Trail_Left.transform.localEulerAngles = new Vector3(Trail_Left.transform.localEulerAngles.x, Trail_Left.transform.localEulerAngles.y, Trail_Left.transform.localEulerAngles.z - 90);
            Trail_Right.transform.localEulerAngles = new Vector3(Trail_Right.transform.localEulerAngles.x, Trail_Right.transform.localEulerAngles.y, Trail_Right.transform.localEulerAngles.z + 90);

            // Parenting after placement keeps these offsets relative to RearAI, so the helpers
            // turn with it as it follows the curve.
            Trail_Up.transform.parent = RearAI.transform;
            Trail_Down.transform.parent = RearAI.transform;
            Trail_Left.transform.parent = RearAI.transform;
            Trail_Right.transform.parent = RearAI.transform;

            // Hides this object's own renderer; only the ghost is drawn.
            renderer.enabled = false;
            GhostAI.transform.rotation = Trail_Down.transform.rotation;

            // Adds 0.08 per glass type step and 0.025 per neb type step, e.g. 2 and 4 give 0.26.
            Penetreability = GlobalVariables.GlassType * 0.08f + GlobalVariables.NebType * 0.025f;
        }
    }

    public virtual void Update()
    {
        CollisionTime += Time.deltaTime;
        // A new CheckCollisions coroutine starts every frame; CollisionTime counts frame time
        // toward the 1.5 second gap.
        StartCoroutine_Auto(CheckCollisions());
    }

    /// <summary>
    /// Waits one frame, then linecasts from the ghost's position to where it was at the previous
    /// check, catching colliders it passed through.
    /// </summary>
    public virtual IEnumerator CheckCollisions()
    {
        yield return null;
        RaycastHit hit;
        // RaceInProgress is tested first, so no linecast runs before GO; the time check comes
        // after the linecast.
        if (RaceInProgress && Physics.Linecast(GhostAI.transform.position, LastPosition, out hit) && CollisionTime > 1.5f)
        {
            CollisionTime = 0;
            UnityEngine.Object SPulse = Instantiate(Resources.Load("CollisionPulse"), GhostAI.transform.position + GhostAI.transform.forward * 2, GhostAI.transform.rotation);
            // Cuts speed by 100 but keeps it within 1..500, e.g. 80 becomes 1.
            Speed = Mathf.Clamp(Speed - 100, 1, 500);

            // Temporary child carrying a one-shot AudioSource, destroyed after the clip's length.
            GameObject CrashSound = new GameObject("TurbineSound");
            CrashSound.transform.position = transform.position;
            CrashSound.transform.parent = transform;

            AudioSource CS = CrashSound.AddComponent(typeof(AudioSource)) as AudioSource;

            // A Player hit plays CrashS quietly; any other collider plays BarrierS louder.
            if (hit.collider.tag == "Player")
            {
                CS.clip = CrashS;
                CS.volume = 0.25f;
            }
            else
            {
                CS.clip = BarrierS;
                CS.volume = 0.75f;
            }

            CS.spread = 360;
            CS.dopplerLevel = 0;
            CS.minDistance = 0;
            CS.maxDistance = 200;
            CS.rolloffMode = AudioRolloffMode.Linear;
            CS.loop = false;
            CS.Play();

            Destroy(CrashSound, CS.clip.length);
        }
        // Stored on every run, so the next linecast spans only the latest movement.
        LastPosition = GhostAI.transform.position;
    }
    public virtual void FixedUpdate()
    {
        // Finds the RaceStarter TextMesh on first use; its text gates all movement below.
        if (!GT)
        {
            Counter = GameObject.Find("RaceStarter");
            GT = Counter.GetComponent(typeof(TextMesh)) as TextMesh;
        }

        // Before GO, speed stays zero, so only the placement code further down runs.
        if (GT.text != "GO")
        {
            RaceStarted = Time.time;
            Speed = 0;
        }
        else
        {
            // Removes completed laps in curve-parameter units; AILaps still holds last step's
            // value because it is recomputed below.
            AIPositionLap = AIPosition - TrackCurvePX.length * 0.033201f * AILaps;

            // Moves to the next obstacle entry once past the current one and before the entry at
            // TrackC.cnumber, wrapping to 0; below 0.05 the index resets.
            if ((AIPositionLap > TrackC.CollisionMemory[ObstacleNumber].x) && (AIPositionLap < TrackC.CollisionMemory[TrackC.cnumber].x))
            {
                if (ObstacleNumber < TrackC.cnumber) ObstacleNumber++;
                else ObstacleNumber = 0;
            }
            if (AIPositionLap < 0.05f) ObstacleNumber = 0;
            RaceInProgress = true;

            // One-time setup on the first GO step: starts the smoke trail, finds FrontDetector and
            // the player bike, and estimates PlayerTopSpeed.
            if (!FD)
            {
                var smokeTrail = (ParticleEmitter)GhostAI.transform.Find("Bike/SmokeTrail").GetComponent("EllipsoidParticleEmitter");
                smokeTrail.emit = true;

                FD = GameObject.Find("FrontDetector").GetComponent("FrontDetector") as FrontDetector;
                PBike = GameObject.Find("Bike1").GetComponent("PlayerBike") as PlayerBike;

                if (FD)
                {
                    // Iterates the player's speed step v += a - v*b with a = 0.0062 + AccSpeedMod
                    // and b = 0.0035 - TopSpeedMod. With zero modifiers the limit a/b is about
                    // 1.77, and 1000 steps reach about 1.72. The factor 1.2 then raises this to
                    // about 2.06.
                    for (int i = 0; i < 1000; i++)
                    {
                        PlayerTopSpeed += 0.0062f + FD.AccSpeedMod - PlayerTopSpeed * (0.0035f - FD.TopSpeedMod);
                    }
                    PlayerTopSpeed *= 1.2f;
                }
            }

            // Whole laps, truncated from AIPosition divided by TrackC.CurveTime.
            AILaps = (int)(AIPosition / TrackC.CurveTime);

            // Adapts and advances only while within 30 of the player's speed.
            if (Mathf.Abs(FD.Speed - Speed) < 30.0f)
            {
                Speed = Mathf.Clamp(FD.Speed, Speed, Speed + 0.020f); //gradulai greicī didina laujant atsilikt no playera.
                // Catch-up term from the gap to PlayerTopSpeed, capped at 70% of it, plus a small
                // constant share; e.g. top 2 and speed 1 add 0.002 + 0.001 = 0.003.
                Speed += Mathf.Clamp(PlayerTopSpeed - Speed, 0, PlayerTopSpeed * 0.7f) * 0.002f + PlayerTopSpeed * 0.0005f;

                // The parameter step shrinks as TrackC.TrackLenght grows.
                AIPosition += Speed * 0.0031f * (4136 / TrackC.TrackLenght);
            }

            Speed = Mathf.Clamp(Speed, 0, PlayerTopSpeed * 1.05f);

            // Slows slightly while ahead of the player's curve position.
            if (AIPosition > FD.CurrentPosition) Speed -= 0.05f * Time.deltaTime;
        }

        Vector3 frontPosX = transform.position; frontPosX.x = TrackCurvePX.Evaluate(AIPosition); transform.position = frontPosX;
        Vector3 frontPosY = transform.position; frontPosY.y = TrackCurvePY.Evaluate(AIPosition); transform.position = frontPosY;
        Vector3 frontPosZ = transform.position; frontPosZ.z = TrackCurvePZ.Evaluate(AIPosition); transform.position = frontPosZ;


        // RearAI sits 0.02 behind on the curve and looks at this object, so its forward follows
        // the track direction.
        Vector3 rearPosX = RearAI.transform.position; rearPosX.x = TrackCurvePX.Evaluate(AIPosition - 0.02f); RearAI.transform.position = rearPosX;
        Vector3 rearPosY = RearAI.transform.position; rearPosY.y = TrackCurvePY.Evaluate(AIPosition - 0.02f); RearAI.transform.position = rearPosY;
        Vector3 rearPosZ = RearAI.transform.position; rearPosZ.z = TrackCurvePZ.Evaluate(AIPosition - 0.02f); RearAI.transform.position = rearPosZ;

        RearAI.transform.LookAt(transform);

        /*Trail vietas*/
        float[] trail = new float[4];

        float max = 0;
        int smax = 0;

        trail[0] = Vector3.Distance(Up_Last, Trail_Up.transform.position);
        trail[1] = Vector3.Distance(Right_Last, Trail_Right.transform.position);
        trail[2] = Vector3.Distance(Down_Last, Trail_Down.transform.position);
        trail[3] = Vector3.Distance(Left_Last, Trail_Left.transform.position);

        for (int i = 0; i < trail.Length; i++)
        {
            if (max < trail[i])
            {
                max = trail[i];
                smax = i;
            }
        }

        if (smax == 0) Trail_Wanted = Trail_Up;
        if (smax == 1) Trail_Wanted = Trail_Right;
        if (smax == 2) Trail_Wanted = Trail_Down;
        if (smax == 3) Trail_Wanted = Trail_Left;

        GhostAI.transform.position = RearAI.transform.position;

        TrailWantedInitRotation = Trail_Wanted.transform.rotation;

        // While laps remain, adds TrailOffset plus a sine wobble of up to 50 degrees whose phase
        // and frequency come from StartPos. Once AILaps reaches Stat.LapCount, only TrailOffset is
        // added.
        if (AILaps < Stat.LapCount) Trail_Wanted.transform.localEulerAngles = new Vector3(Trail_Wanted.transform.localEulerAngles.x, Trail_Wanted.transform.localEulerAngles.y, Trail_Wanted.transform.localEulerAngles.z + TrailOffset + Mathf.Sin((Time.time + StartPos * 7) * (1 + StartPos)) * 50);
        else Trail_Wanted.transform.localEulerAngles = new Vector3(Trail_Wanted.transform.localEulerAngles.x, Trail_Wanted.transform.localEulerAngles.y, Trail_Wanted.transform.localEulerAngles.z + TrailOffset);

        // The ghost steers toward the helper only once side pushes have mostly decayed.
        if (Mathf.Abs(SideDetection) < 0.2f)
        {
            GhostAI.transform.rotation = Quaternion.Lerp(GhostAI.transform.rotation, Trail_Wanted.transform.rotation, Steering * Time.deltaTime);

            if (GT.text == "GO" && ObstacleNumber != TrackC.cnumber && TrackC.CollisionMemory[ObstacleNumber].x != 0)
            {
                Trail_Obst.transform.position = GhostAI.transform.position;
                Trail_Obst.transform.rotation = GhostAI.transform.rotation;
                Vector3 obstAngles = Trail_Obst.transform.localEulerAngles; obstAngles.z = TrackC.CollisionMemory[ObstacleNumber].y; Trail_Obst.transform.localEulerAngles = obstAngles;

                // Blend weight grows as the obstacle nears: 0.1 or more ahead gives 0, 0.05 gives
                // 0.5, and at or past it gives 1, taking the stored roll fully.
                float spread = 1 - Mathf.Clamp(TrackC.CollisionMemory[ObstacleNumber].x - AIPositionLap, 0, 0.1f) * 10;

                GhostAI.transform.rotation = Quaternion.Lerp(GhostAI.transform.rotation, Trail_Obst.transform.rotation, spread);
            }
        }

        // Inside, the ghost rolls with SideDetection and drops 6 units along its up; outside, the
        // roll flips and it rises 14. In both cases pitch and yaw come from RearAI.
        if (!GlobalVariables.Outside)
        {
            GhostAI.transform.Rotate(Vector3.forward * SideDetection * 2);
            GhostAI.transform.localEulerAngles = new Vector3(RearAI.transform.localEulerAngles.x, RearAI.transform.localEulerAngles.y, GhostAI.transform.localEulerAngles.z);
            // Undoes this step's added roll so wobble and offset don't build up on the helper.
            Trail_Wanted.transform.rotation = TrailWantedInitRotation;
            GhostAI.transform.position -= GhostAI.transform.up * 6;
        }
        else
        {
            GhostAI.transform.Rotate(Vector3.forward * -SideDetection * 2);
            GhostAI.transform.localEulerAngles = new Vector3(RearAI.transform.localEulerAngles.x, RearAI.transform.localEulerAngles.y, GhostAI.transform.localEulerAngles.z);
            Trail_Wanted.transform.rotation = TrailWantedInitRotation;
            GhostAI.transform.position += GhostAI.transform.up * 14;
        }

        Up_Last = Trail_Up.transform.position;
        Down_Last = Trail_Down.transform.position;
        Left_Last = Trail_Left.transform.position;
        Right_Last = Trail_Right.transform.position;

        // The front pair of diagonal linecasts shifts SideDetection by 3 and the rear pair by 2,
        // with opposite signs per side. Then the 0.9 decay applies, so a single front hit of 3
        // falls under 0.2 after 26 steps.
        if (Physics.Linecast(GhostAI.transform.position + GhostAI.transform.forward * 2.5f + GhostAI.transform.right * 0.5f, GhostAI.transform.position - GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 2.5f))
        {
            Debug.DrawLine(GhostAI.transform.position + GhostAI.transform.forward * 2.5f + GhostAI.transform.right * 0.5f, GhostAI.transform.position - GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 2.5f, Color.red);
            SideDetection += 3;
        }

        if (Physics.Linecast(GhostAI.transform.position + GhostAI.transform.forward * 2.5f - GhostAI.transform.right * 0.5f, GhostAI.transform.position + GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 2.5f))
        {
            Debug.DrawLine(GhostAI.transform.position + GhostAI.transform.forward * 2.5f - GhostAI.transform.right * 0.5f, GhostAI.transform.position + GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 2.5f, Color.green);
            SideDetection -= 3;
        }

        if (Physics.Linecast(GhostAI.transform.position - GhostAI.transform.forward * 2.5f + GhostAI.transform.right * 0.5f, GhostAI.transform.position - GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 5.5f))
        {
            Debug.DrawLine(GhostAI.transform.position - GhostAI.transform.forward * 2.5f + GhostAI.transform.right * 0.5f, GhostAI.transform.position - GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 5.5f, Color.red);
            SideDetection += 2;
        }

        if (Physics.Linecast(GhostAI.transform.position - GhostAI.transform.forward * 2.5f - GhostAI.transform.right * 0.5f, GhostAI.transform.position + GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 5.5f))
        {
            Debug.DrawLine(GhostAI.transform.position - GhostAI.transform.forward * 2.5f - GhostAI.transform.right * 0.5f, GhostAI.transform.position + GhostAI.transform.right * 3 + GhostAI.transform.up * 0.5f - GhostAI.transform.forward * 5.5f, Color.green);
            SideDetection -= 2;
        }
        SideDetection *= 0.9f;
    }
}

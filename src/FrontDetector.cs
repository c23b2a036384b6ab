/*
 * Moves this object along a track path made of three AnimationCurves (x, y, z evaluated at one
 * parameter) and keeps RearDetector a small parameter distance behind it, turned to face it. Start
 * must run first: it reads GlobalVariables, removes the detectors of network bikes owned
 * elsewhere, places the rear detector and builds four marker objects around it. Each FixedUpdate
 * advances the parameter by Speed, raises Speed toward a limit, then compares how far opposite
 * markers moved since the previous step. That difference gives an angle that rolls
 * OrientationHelper, which faces the main camera and is scaled by Speed.
 */
using UnityEngine;

[System.Serializable]
public class FrontDetector : MonoBehaviour{
	
	public Transform RearDetector;
	public float Speed;
	public GameObject Bike;
	private CurveHolder TrackC;
	private NetworkView NetView;
	public AnimationCurve TrackCurvePX;
	public AnimationCurve TrackCurvePY;
	public AnimationCurve TrackCurvePZ;
	public AnimationCurve TrackCurveRX;
	public AnimationCurve TrackCurveRY;
	public AnimationCurve TrackCurveRZ;
	public float CurrentPosition;
	public float CurrentPositionRear;
	private GlobalVariables GlobalVariables;
	
	public float TopSpeedMod;
	public float AccSpeedMod;
	
	private GameObject Trail_Up;
	private GameObject Trail_Down;
	private GameObject Trail_Left;
	private GameObject Trail_Right;
	
	private GameObject Trail_Wanted;
	private Vector3 Up_Last;
	private Vector3 Down_Last;
	private Vector3 Left_Last;
	private Vector3 Right_Last;
	private int OHAngleWanted = 0;
	private int OHAngleWantedLast = 0;
	private int OHAngle;
	public GameObject OrientationHelper;
	public Vector3 initScale;
	
	public int currentAngle;
	public int wantedAngle;
	
	
	void Start () {
		GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		//Destroy if multiplayer and not local network player
		if (GlobalVariables.SinglePlayer==false)
		{
			NetView = (NetworkView)Bike.GetComponent("NetworkView");
			
			// In multiplayer only the owning instance keeps its detectors. Destroy takes effect at
			// the end of the frame, so the rest of Start still runs.
			if (NetView.isMine==false)
			{
				Destroy(RearDetector.gameObject);
				Destroy(gameObject);
			}
		}
		
		TrackC = (CurveHolder)GameObject.Find("TrackCurve").GetComponent("CurveHolder");
		TrackCurvePX = TrackC.TransformX;
		TrackCurvePY = TrackC.TransformY;
		TrackCurvePZ = TrackC.TransformZ;
		CurrentPosition = TrackC.StartPos;
		
		// For example, with StartPos 1.0 the front starts at 0.94 and the rear at 0.90.
		// FixedUpdate then keeps the rear only 0.02 behind.
		CurrentPosition-=0.060f;
		CurrentPositionRear=CurrentPosition-0.040f;
		
		RearDetector.position = new Vector3(TrackCurvePX.Evaluate(CurrentPositionRear), TrackCurvePY.Evaluate(CurrentPositionRear), TrackCurvePZ.Evaluate(CurrentPositionRear));
		
		// For example, JetType 2 and CoolingType 1 give 0.0004 + 0.0001 = 0.0005. This lowers the
		// drag factor in FixedUpdate and so raises the speed limit.
		TopSpeedMod=(GlobalVariables.JetType*0.0002f)+(GlobalVariables.CoolingType*0.0001f);
		AccSpeedMod=(GlobalVariables.JetType*0.00025f)+(GlobalVariables.TailType*0.0005f);
		
		// Four markers are placed 3 units out along the rear detector's up, down, left and right
		// axes and rolled by -180, 0, -90 and +90 degrees. They are parented afterwards, so the
		// world positions set here are kept.
		Trail_Up = new GameObject();
		Trail_Down = new GameObject();
		Trail_Left = new GameObject();
		Trail_Right = new GameObject();
		
		Trail_Up.transform.position=RearDetector.position;
		Trail_Up.transform.position+=RearDetector.up*3;
		Trail_Down.transform.position=RearDetector.position;
		Trail_Down.transform.position-=RearDetector.up*3;
		Trail_Left.transform.position=RearDetector.position;
		Trail_Left.transform.position-=RearDetector.right*3;
		Trail_Right.transform.position=RearDetector.position;
		Trail_Right.transform.position+=RearDetector.right*3;
		
		Trail_Up.transform.localEulerAngles=new Vector3(Trail_Up.transform.localEulerAngles.x, Trail_Up.transform.localEulerAngles.y, Trail_Up.transform.localEulerAngles.z-180);
		Trail_Down.transform.localEulerAngles=new Vector3(Trail_Down.transform.localEulerAngles.x, Trail_Down.transform.localEulerAngles.y, Trail_Down.transform.localEulerAngles.z);
		Trail_Left.transform.localEulerAngles=new Vector3(Trail_Left.transform.localEulerAngles.x, Trail_Left.transform.localEulerAngles.y, Trail_Left.transform.localEulerAngles.z-90);
		Trail_Right.transform.localEulerAngles=new Vector3(Trail_Right.transform.localEulerAngles.x, Trail_Right.transform.localEulerAngles.y, Trail_Right.transform.localEulerAngles.z+90);
		
		Trail_Up.transform.parent=RearDetector;
		Trail_Down.transform.parent=RearDetector;
		Trail_Left.transform.parent=RearDetector;
		Trail_Right.transform.parent=RearDetector;
		
		OrientationHelper = GameObject.Find("OrientationHelper");
		// The scale is captured once, so the speed-based scaling in FixedUpdate always starts from
		// the original size.
		initScale= OrientationHelper.transform.localScale;
		
		
	}
	
	void FixedUpdate () {
		// The step is scaled by 4136/TrackLenght, so a longer track gets a smaller parameter step.
		// For example, TrackLenght 4136 and Speed 1 advance 0.0032 per step.
		CurrentPosition+=Speed*0.0032f*(4136/TrackC.TrackLenght);
		
		float[] distanceBuffer;
		float distanceVert;
		float movementX, movementY;
		
		transform.position = new Vector3(TrackCurvePX.Evaluate(CurrentPosition), TrackCurvePY.Evaluate(CurrentPosition), TrackCurvePZ.Evaluate(CurrentPosition));
		
		CurrentPositionRear=CurrentPosition-0.02f;
		
		RearDetector.position = new Vector3(TrackCurvePX.Evaluate(CurrentPositionRear), TrackCurvePY.Evaluate(CurrentPositionRear), TrackCurvePZ.Evaluate(CurrentPositionRear));
		
		// Pointing the rear's forward axis at the front lines it up with the track, so the markers
		// stay to the sides of the direction of travel.
		RearDetector.LookAt(transform);
		
		//Accelerate bike
		if(GlobalVariables.PassShieldMode)
		{
			// Speed += a - Speed*b levels off at a/b. With zero modifiers that is 0.0065/0.00185 ≈
			// 3.5 in this mode and 0.0062/0.0035 ≈ 1.77 otherwise. At or above 5 there is no
			// change.
			if(Speed<5)
			Speed += 0.0065f + AccSpeedMod - Speed*(0.00185F-TopSpeedMod);
		}
		else
		{
			if(Speed<5)
			Speed += 0.0062f + AccSpeedMod - Speed*(0.0035F-TopSpeedMod);
		}
		
		distanceBuffer = new float[4];
		movementX = 0;
		movementY = 0;
		distanceBuffer[0] = Vector3.Distance(Up_Last, Trail_Up.transform.position);
		distanceBuffer[1] = Vector3.Distance(Right_Last, Trail_Right.transform.position);
		distanceBuffer[2] = Vector3.Distance(Down_Last, Trail_Down.transform.position);
		distanceBuffer[3] = Vector3.Distance(Left_Last, Trail_Left.transform.position);
		// On a bend the outer marker travels further. Up minus down gives the vertical component
		// and right minus left the horizontal one.
		distanceVert = distanceBuffer[0]-distanceBuffer[2];
		movementX = distanceBuffer[1]-distanceBuffer[3];
		movementY = distanceVert;
		// If the combined movement is 0.05 or less, wantedAngle keeps its previous value.
		if(Mathf.Abs(movementY) + Mathf.Abs(movementX) > 0.05F)
		{
			// Vector2.Angle is unsigned (0 to 180), so the sign comes from movementY. The *100
			// does not change the angle. For example, X = 0.1 and Y = -0.1 give 45.
			if(movementY < 0)
				wantedAngle = (int)(Vector2.Angle(new Vector2(1, 0), new Vector2(movementX*100, movementY*100)));
			else
				wantedAngle = (int)(-Vector2.Angle(new Vector2(1, 0), new Vector2(movementX*100, movementY*100)));
		}
		// Each step closes 25% of the gap along the shorter way around the circle. The result is
		// truncated to an int.
		currentAngle = (int)Mathf.LerpAngle(currentAngle, wantedAngle, 0.25F);
		OrientationHelper.transform.LookAt(Camera.main.transform);
		// After facing the camera, the helper is rolled about its own z axis, offset by -90
		// degrees.
		OrientationHelper.transform.Rotate(0, 0 , currentAngle-90, Space.Self);
		OrientationHelper.transform.localScale = initScale*Mathf.Clamp(Speed, 0, 1.2F);
		
		// These positions must be stored after the distances above, because they are the reference
		// for the next step.
		Up_Last = Trail_Up.transform.position;
		Down_Last = Trail_Down.transform.position;
		Left_Last = Trail_Left.transform.position;
		Right_Last = Trail_Right.transform.position;
	}
}

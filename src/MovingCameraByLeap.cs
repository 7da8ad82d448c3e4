/*
 * Moves and rotates the object this component is attached to, using the frontmost Leap hand each
 * frame. With all five fingers extended, palm x turns it sideways, hand pitch and palm roll tilt
 * it, and palm height and depth push it along its own up and forward axes. Any other valid hand
 * drives a pinch gesture instead. The pinch starts and ends on the x gap between the leftmost and
 * frontmost fingertips, and on release the object moves forward by a fraction of the fingertip's z
 * travel. The pinch and drag fields keep their state between frames, so one gesture spans many
 * Update calls.
 */
using UnityEngine;

public class MovingCameraByLeap : MonoBehaviour {

	private Leap.Controller controller;

	private bool m_handOpenThisFrame;

	private bool m_handCloseThisFrame;

	/// <summary>
	/// True from a pinch start until its release; pinchStartZPosition holds the frontmost tip's z
	/// at the start.
	/// </summary>
	private bool fingersPinched = false;
	private float pinchStartZPosition;
	private float pinchEndZPosition;

	/// <summary>
	/// Same roles as the pinch fields, used by the closed-fist drag with palm z.
	/// </summary>
	private bool palmDraging = false;
	private float palmStartZPosition;
	private float palmEndZPosition;


	private float speed = 0.2f;
	private float speedUD = 0.1f;

	/// <summary>
	/// A pinch starts when the tip x gap is at most 20.5 and ends only above 20.5 + 6.5 = 27, so
	/// gaps in between keep the current state.
	/// </summary>
	private float FINGERS_PINCHED_X_AXIS_THRESHOLD = 20.5f;
	private float FINGERS_PINCH_RELEASED_X_AXIS_THRESHOLD = 6.5f;
	/// <summary>
	/// Used as the history index for controller.Frame, so 1 asks for the frame before the current
	/// one.
	/// </summary>
	private int PREVIOUS_FRAME_ID = 1;

	// Use this for initialization
	void Start () {
		controller = new Leap.Controller ();
	}

	/// <summary>
	/// Get Fore most hand's PalmPosition of all hands from c controller/// 
	/// </summary>
	/// <returns>The most fore most hand among all detected hands</returns>
	private  Leap.Hand GetForeMostHand()
	{
		// Picks the hand with the largest scaled palm z, or returns null when the frame has no
		// hands.
		Leap.Frame  frame = controller.Frame ();
		Leap.Hand forMostHand = null; 
		float foreMostPalmZ = float.MinValue;
		for(int i = 0; i < frame.Hands.Count; i++)
		{
			float handPalmZValue = frame.Hands[i].PalmPosition.ToUnityScaled().z;
			if(handPalmZValue > foreMostPalmZ)
			{
				foreMostPalmZ = handPalmZValue;
				forMostHand = frame.Hands[i];
			}
		}
		return forMostHand;
	}

	/// <summary>
	/// Turns about the local up axis by twice the scaled palm x each frame; with errMargin 0, any
	/// nonzero x turns it, e.g. x 0.5 gives 1 degree.
	/// </summary>
	private  void rotateRL(Leap.Hand hand)
	{
		float errMargin = 0;
		float PalmX = hand.PalmPosition.ToUnityScaled().x;
	
		if(Mathf.Abs(PalmX) > errMargin)
		{

			transform.Rotate(Vector3.up, PalmX*2);
		}
	}

	/// <summary>
	/// Turns about the local left axis by twice the pitch only above 0.6 or below 0, leaving 0 to
	/// 0.6 as a dead zone; e.g. pitch 0.7 turns 1.4.
	/// </summary>
	private  void rotateUpDown(Leap.Hand hand)
	{

		var pitch = hand.Direction.Pitch;

		if (pitch > 0.6f) {
			transform.Rotate(Vector3.left, pitch*2);
		}
		if (pitch < 0.0f) {
			transform.Rotate(Vector3.left, pitch*2);
		}
	}

	/// <summary>
	/// Rolls about the local back axis only when the palm-normal roll falls outside -0.8 to 0.8.
	/// </summary>
	private  void rotateY(Leap.Hand hand)
	{
		var roll = hand.PalmNormal.Roll;
		if (roll < -0.8f) {
			transform.Rotate (Vector3.back, roll * 2);
		}
		if (roll > 0.8f) {
			transform.Rotate (Vector3.back, roll * 2);
		}
	}

	/// <summary>
	/// Step is 30 beyond 4.5 or below 0.8, else 0.1. The object rises above 3.5, sinks below 1.3
	/// and stays put between; e.g. y 5 rises 30 per frame, y 4 rises 0.1.
	/// </summary>
	private void moveUpDown(Leap.Hand hand) 
	{
		float PalmY = hand.PalmPosition.ToUnityScaled().y;
	
		if (PalmY > 4.5 || PalmY < 0.8)
		{
			speedUD = 30;
		}else{
			speedUD = 0.1f;
		}
		
		if (PalmY > 3.5)
		{
			transform.position += transform.up * speedUD;	
		}	
		if (PalmY < 1.3)
		{
			transform.position += transform.up * -speedUD;			
		}
	}

	/// <summary>
	/// Thresholds run in rising order, so the last one passed sets speed; e.g. |z| 1.1 gives 3.
	/// Below 0.2, speed keeps its old value. It moves forward for z above 0.2 and back only below
	/// -1.0.
	/// </summary>
	private void moveFB(Leap.Hand hand) 
	{
		float PalmZ =  hand.PalmPosition.ToUnityScaled().z;
		if (Mathf.Abs(PalmZ) > 0.2) speed = 0.2f;
		if (Mathf.Abs(PalmZ) > 0.8) speed = 1.0f;
		if (Mathf.Abs(PalmZ) > 1.0) speed = 3.0f;
		if (Mathf.Abs(PalmZ) > 1.2) speed = 5.0f;
		if (Mathf.Abs(PalmZ) > 1.7) speed = 50.0f;

		Debug.Log (speed.ToString ());

		if (PalmZ > 0.2)
		{
			transform.position += transform.forward * speed;	
		}			
		if (PalmZ < -1.0)
		{
			transform.position += transform.forward * -speed;	
		}
	}

	/// <summary>
	/// While pinched, the end z follows the frontmost tip if that finger moved toward +z since the
	/// previous frame or is behind the start; otherwise it resets to the start.
	/// </summary>
	private void moveFBbyPinch(Leap.Hand hand)
	{
		Leap.Finger leftMostFinger = hand.Fingers.Leftmost;
		Leap.Finger frontMostFinger = hand.Fingers.Frontmost;
		float nowXPositionOfLeftMostFinger = leftMostFinger.TipPosition.x;
		float nowXPositionOfFrontMostFinger = frontMostFinger.TipPosition.x;
		Leap.Vector frontFingerPos = frontMostFinger.TipPosition;
		float axisXDistances = nowXPositionOfFrontMostFinger - nowXPositionOfLeftMostFinger; 

		//Leap Motion uses a right-handed coordinate system meaning that in physical space for the default Leap Motion configuration, 
		//the X axis is horizontal parallel to the Leap Motion controller, 
		//the Y axis is vertical perpendicular to the long edge of the controller and 
		//the Z axis is horizontal perpendicular to the long edge of the controller. 

		//Pinch Start
		if(axisXDistances <= FINGERS_PINCHED_X_AXIS_THRESHOLD)
		{	
			//Started Pinch
			if(!fingersPinched)
			{
				fingersPinched = true;
				pinchStartZPosition = frontFingerPos.z;
				pinchEndZPosition = pinchStartZPosition;
			}else{
				//where are you now?
				int frontFingerId = frontMostFinger.Id;
				float frontFingerNowZ = frontFingerPos.z;
				Leap.Frame previousFrame = controller.Frame(PREVIOUS_FRAME_ID);
				if(previousFrame != null && previousFrame.IsValid)
				{
					Leap.Finger previousFrontMostFinger = previousFrame.Finger(frontFingerId);
					if(previousFrontMostFinger != null && previousFrontMostFinger.IsValid)
					{
						float previousFrontFingerZ = previousFrontMostFinger.TipPosition.z;
						float moved = frontFingerNowZ - previousFrontFingerZ; 
						if(moved > 0)
						{
							pinchEndZPosition = frontFingerNowZ;
						}else if(frontFingerNowZ < pinchStartZPosition)
						{
							pinchEndZPosition = frontFingerNowZ;
						}else{
							pinchEndZPosition = pinchStartZPosition;
						}
					}
				}
			}
		}else if((fingersPinched) && (axisXDistances > FINGERS_PINCHED_X_AXIS_THRESHOLD + FINGERS_PINCH_RELEASED_X_AXIS_THRESHOLD))
		{
			// Release takes the current tip z as the end, so the move is 0.2 times the z travel
			// since the start; e.g. start 10 and end 60 move 10 units forward.
			Debug.Log("FINGERS PINCH RELEASED");
			fingersPinched = false;
			pinchEndZPosition = frontFingerPos.z;
			Debug.Log("Distnce pinched: " + (pinchEndZPosition - pinchStartZPosition));
			transform.position += transform.forward * (pinchEndZPosition - pinchStartZPosition) * 0.2f;
		}
	}

	/// <summary>
	/// Follows the same start, track and release pattern as the pinch, keyed on a fist and palm z.
	/// It compares against the previous frame's frontmost hand and moves twice the z travel, e.g.
	/// travel 30 gives 60.
	/// </summary>
	private void moveFBByClosedHand(Leap.Hand hand)
	{
		Leap.Vector palmPos = hand.PalmPosition;


		if(IsHandFullClosed(hand))
		{
			if(!palmDraging)
			{
				palmDraging = true;
				Debug.Log("Palm draging");
				palmStartZPosition = palmPos.z;
				palmEndZPosition = palmStartZPosition;

			}else{
				float palmNowZ = palmPos.z;
				Leap.Frame previousFrame = controller.Frame(PREVIOUS_FRAME_ID);
				if(previousFrame != null && previousFrame.IsValid)
				{
					Leap.Hand previosFacingHand = previousFrame.Hands.Frontmost;
					if(previosFacingHand != null && previosFacingHand.IsValid)
					{
						float previousHandPalmPos = previosFacingHand.PalmPosition.z;
						float moved = palmNowZ - previousHandPalmPos; 
						if(moved > 0)
						{
							palmEndZPosition = palmNowZ;
						}else if(palmNowZ < palmStartZPosition)
						{
							palmEndZPosition = palmNowZ;
						}else{
							palmEndZPosition = palmStartZPosition;
						}
					}
				}

			}
		}else if((palmDraging) && (!IsHandFullClosed(hand)))
		{
			Debug.Log("End palm draging");
			palmDraging = false;
			palmEndZPosition = palmPos.z;
			Debug.Log("Distance pinched: " + (palmEndZPosition - palmStartZPosition));
			transform.position += transform.forward * (palmEndZPosition - palmStartZPosition) * 2;
		}

	}

	/// <summary>
	/// Counts as open only with exactly five extended fingers, and as closed only with none, so a
	/// partly closed hand is neither.
	/// </summary>
	private bool IsHandOpen(Leap.Hand h)
	{
		return h.Fingers.Extended().Count == 5;
	}

	private bool IsHandFullClosed(Leap.Hand h)
	{
		return h.Fingers.Extended ().Count == 0;
	}

	// Update is called once per frame
	void Update () 
	{

		// An open hand gets all five continuous motions each frame; any other valid hand feeds the
		// pinch gesture.
		Leap.Hand hand = controller.Frame ().Hands.Frontmost;
		m_handOpenThisFrame = IsHandOpen (hand);
		m_handCloseThisFrame = IsHandFullClosed (hand);

		if ((null != hand) && m_handOpenThisFrame) {
			rotateRL (hand);
			rotateUpDown (hand);
			moveUpDown (hand);
			moveFB (hand);
			rotateY (hand);
		}else if(hand.IsValid)
		{
			moveFBbyPinch(hand);
		}


	}



}

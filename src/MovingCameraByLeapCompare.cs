using System.Linq;
using UnityEngine;
using Leap;

/// <summary>
/// This class interact with orbital and ground function from Leap motion sensor.
/// </summary>
public class MovingCameraByLeapCompare : MonoBehaviour
{
    // target that will move the camera
    public Transform target = null;
    private Controller controller;

    private bool m_handOpenThisFrame;
    private bool m_handOpenLastFrame;
    private bool m_handCloseThisFrame;

    // Pinch (FB movement)
    private bool fingersPinched;
    private bool fingersPinchedDraging;
    private float pinchStartZPosition;
    private float pinchEndZPosition;

    // Hand Close (FB movement)
    private bool palmFBMovement;
    private bool palmDraging;
    private float palmStartZPosition;
    private float palmEndZPosition;

    private float speed = 0.2f;
    private float speedUD = 0.1f;
    private float FINGERS_PINCHED_X_AXIS_THRESHOLD = 20.5f;
    private float FINGERS_PINCH_RELEASED_X_AXIS_THRESHOLD = 5.5f;

    // Previous frame for difference between current frame
    private int PREVIOUS_FRAME_ID = 1;

    // Use this for initialization
    void Start()
    {
        controller = new Controller();
    }

    /// <summary>
    /// Get the closest hand to leap motion sensor
    /// </summary>
    /// <returns></returns>
    private Hand GetForeMostHand()
    {
        // Picks the hand with the largest scaled Z. Returns null when the frame has no hands,
        // because the loop never runs.
        Frame frame = controller.Frame();
        Hand hand = null; // The closest hand to leapmotion
        float largestZPosition = float.MinValue;// First hand
        for (int i = 0; i < frame.Hands.Count; i++)
        {
            float handZPosition = frame.Hands[i].PalmPosition.ToUnityScaled().z;
            if (handZPosition > largestZPosition)
            {// Get the hand that have closest position(Z axis) to leapmotion
                largestZPosition = handZPosition;
                hand = frame.Hands[i];
            }

        }
        return hand;
    }
    /// <summary>
    /// Rotate the camera to the left or to the right
    /// </summary>
    /// <param name="hand"></param>
    private void rotateRL(Hand hand)
    {
        float dead_hand_zone = 0.0f;
        //compute to handler rotate
        float x_axis_value = hand.PalmPosition.ToUnityScaled().x;
        // The dead zone is 0, so any nonzero X turns the camera. Degrees per frame equal 2 ×
        // scaled X; for example, x = 0.5 gives 1 degree, and the sign sets left or right.
        if (Mathf.Abs(x_axis_value) > dead_hand_zone)
        {
            transform.Rotate(Vector3.up, x_axis_value * 2.0f);
        }
    }

    /// <summary>
    /// Rotate the camera UP or DOWN by hand Picth (same that wrist rotation)
    /// </summary>
    /// <param name="hand"></param>
    private void rotateUpDown(Hand hand)
    {
        float pitch = hand.Direction.Pitch;
        // Pitch is in radians. From 0 to 0.6 nothing happens, so the dead band lies only on the
        // upward side; any negative pitch rotates at once.
        if (pitch > 0.6f)
        {
            transform.Rotate(Vector3.left, pitch * 2.0f);
        }
        if (pitch < 0.0f)
        {
            transform.Rotate(Vector3.left, pitch * 2.0f);
        }
    }

    /// <summary>
    /// Rotate the camera around its tangential axis by hand roll
    /// </summary>
    /// <param name="hand"></param>
    private void rotateY(Hand hand)
    {
        float roll = hand.PalmNormal.Roll;
        // The roll dead band runs from -0.6 to 0.4 radians. Inside it the camera keeps its roll.
        if (roll < -0.6f)
        {
            transform.Rotate(Vector3.back, roll * 2.0f);

        }
        if (roll > 0.4f)
        {
            transform.Rotate(Vector3.back, roll * 2.0f);

        }
    }


    /// <summary>
    /// Move the camera UP or DOWN
    /// </summary>
    /// <param name="hand"></param>
    private void moveUpDown(Hand hand)
    {
        float y_axis_value = hand.PalmPosition.ToUnityScaled().y;
        //evaluate to handler move up or down movement
        if (y_axis_value > 4.5f || y_axis_value < 0.8f)
        { // look if you looking up or down
            speedUD = 30.0f;
        }
        else
        {
            speedUD = 0.1f;
        }
        // check, if the palm is up or down to camera move
        if (y_axis_value > 3.5f)
        { // palm at up
            transform.position += transform.up * speedUD;

        }

        if (y_axis_value < 1.3f)
        { // palm at down
            transform.position -= transform.up * speedUD;

        }
    }

    /// <summary>
    /// Move the camera FOWARD or BACKWARD by hand horizontal position
    /// </summary>
    /// <param name="hand"></param>
    private void moveFB(Hand hand)
    {
        float z_axis_value = hand.PalmPosition.ToUnityScaled().z;
        // The checks run in ascending order, so the last threshold passed wins; for example, |z| =
        // 1.1 gives speed 3. Forward moves above 0.2 and backward below -1.0, so between them the
        // camera stays put.
        if (Mathf.Abs(z_axis_value) > 0.2f)
        {
            speed = 0.2f;
        }
        if (Mathf.Abs(z_axis_value) > 0.8f)
        {
            speed = 1f;
        }
        if (Mathf.Abs(z_axis_value) > 1.0f)
        {
            speed = 3f;
        }
        if (Mathf.Abs(z_axis_value) > 1.2f)
        {
            speed = 5f;
        }
        if (Mathf.Abs(z_axis_value) > 1.5f)
        {
            speed = 50f;
        }
        Debug.Log(speed.ToString());
        if (z_axis_value > 0.2f)
        { // check to camera forward movement zone
            transform.position += transform.forward * speed;

        }
        if (z_axis_value < -1.0f)
        { // check to camera backward movement zone
            transform.position -= transform.forward * speed;

        }
    }

    /// <summary>
    /// Move the camera FOWARD or BACKWARD by Pinch position
    /// </summary>
    /// <param name="hand"></param>
    private void moveFBbyPinch(Hand hand)
    {
        Finger leftmostFinger = hand.Fingers.Leftmost;
        Finger frontmostFinger = hand.Fingers.Frontmost;
        float leftmostFingerPosition = leftmostFinger.TipPosition.x;
        float frontmostFingertPosition = frontmostFinger.TipPosition.x;
        Vector frontmostVector = frontmostFinger.TipPosition;

        // Checks if fingers are pinched and set boolean
        float pinchX = frontmostFingertPosition - leftmostFingerPosition;

        // Begin moving
        if (pinchX <= FINGERS_PINCHED_X_AXIS_THRESHOLD)
        {
            // Fingers pinched, no movement
            if (!fingersPinched)
            {
                fingersPinched = true;
                Debug.Log("FINGERS PINCHED");
                pinchStartZPosition = frontmostVector.z;
                pinchEndZPosition = pinchStartZPosition;
            }

            //  Fingers still pinched, track movement
            else
            {
                int frontmostFingerID = frontmostFinger.Id;

                // Position for this frame
                float currZPosition = frontmostVector.z;

                // Get the previous frame (actual frame ID - PREVIOUS_FRAME_ID,
                // whic equals -1) --> prevFrame

                Frame prevFrame = controller.Frame(PREVIOUS_FRAME_ID);
                // Get the finger and then its position from the previous frame
                if (prevFrame != null && prevFrame.IsValid)
                {
                    Finger prevFrameFinger = prevFrame.Finger(frontmostFingerID);
                    if (prevFrameFinger != null && prevFrameFinger.IsValid)
                    {
                        float prevFrameZPosition = prevFrameFinger.TipPosition.z;

                        float diff = currZPosition - prevFrameZPosition;

                        // The end point follows the fingertip while it moves toward +Z. When the
                        // fingertip moves back, the end point follows only past the start;
                        // otherwise it snaps back to the start.
                        if (diff > 0)
                        {
                            pinchEndZPosition = currZPosition;
                        }
                        else if (currZPosition < pinchStartZPosition)
                        {
                            pinchEndZPosition = currZPosition;
                        }
                        else
                        {
                            pinchEndZPosition = pinchStartZPosition;
                        }
                    }
                }

            }
        }

        // End Moving
        else if (fingersPinched && pinchX > FINGERS_PINCHED_X_AXIS_THRESHOLD + FINGERS_PINCH_RELEASED_X_AXIS_THRESHOLD)
        {
            Debug.Log("FINGERS PINCH RELEASED");
            fingersPinched = false;
            pinchEndZPosition = frontmostVector.z;
            Debug.Log("Distnce pinched: " + (pinchEndZPosition - pinchStartZPosition));
            // Moves the camera by a quarter of the Z distance. For example, 40 → 10 units forward,
            // and a negative distance moves the camera backward.
            transform.position += transform.forward * (pinchEndZPosition - pinchStartZPosition) / 4;
            Debug.Log("POSUN");
        }

    }

    /// <summary>
    /// Check if the hand is open
    /// </summary>
    /// <param name="h"></param>
    /// <returns></returns>
    private bool IsHandOpen(Hand h)
    {
        int extended_num = h.Fingers.Extended().Count;
        // Only exactly 5 extended fingers count as open. Exactly 0 counts as closed (below).
        return extended_num == 5;
    }

    /// <summary>
    /// Check if the hand is full close (no finger is extended)
    /// </summary>
    /// <param name="h"></param>
    /// <returns></returns>
    private bool IsHandFullClosed(Hand h)
    {
        int extended_num = h.Fingers.Extended().Count;
        return extended_num == 0;
    }
    /// <summary>
    /// Called each frame taht check which gesture is use and use suitable function
    /// </summary>
    void Update()
    {
        // The open-hand branch and the pinch branch are exclusive. With 0 to 4 fingers extended,
        // the frame goes to the pinch handler.
        Hand hand = controller.Frame().Hands.Frontmost;

        m_handOpenThisFrame = IsHandOpen(hand);
        m_handCloseThisFrame = IsHandFullClosed(hand);
        if (hand != null && m_handOpenThisFrame)
        {
            // call function to evaluate rotate
            rotateRL(hand);

            // call function to evaluate rotate
            rotateUpDown(hand);

            //call function to move up or down
            moveUpDown(hand);

            // call function to evalutate movement
            moveFB(hand);

            // rotate the camera on tangential axis: to avoid earth gear 
            // when you want to rotate camera on the horizontal axis
            rotateY(hand);
        }
        else
        {
            if (hand.IsValid)
            {
                // Call function to evalute if the pinch is good to go
                moveFBbyPinch(hand);
            }

        }
    }
}

using System.Linq;
using UnityEngine;
using Leap;


/// <summary>
/// This class interact with orbital and ground function from Leap motion sensor.
/// </summary>
public class MovingCameraByLeapEclipse : MonoBehaviour
{
    private Controller controller;

    private bool m_handOpenThisFrame;
    private bool m_handCloseThisFrame;

    // Pinch (FB movement)
    private bool fingersPinched;
    private float pinchStartZPosition;
    private float pinchEndZPosition;

    // Hand Close (FB movement)
    private bool palmDraging;
    private float palmStartZPosition;
    private float palmEndZPosition;

    private float speed = 0.2f;
    private float speedUD = 0.1f;
    private float FINGERS_PINCHED_X_AXIS_THRESHOLD = 20.5f;
    private float FINGERS_PINCH_RELEASED_X_AXIS_THRESHOLD = 6.5f;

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
        // Returns the hand with the largest scaled Z, or null when no hands are tracked.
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
        // Any nonzero X turns the camera by 2 × x degrees per frame; for example, x = -1 turns -2
        // degrees.
        float dead_hand_zone = 0.0f;
        //compute to handler rotate
        float x_axis_value = hand.PalmPosition.ToUnityScaled().x;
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
        // Pitch in radians, with a dead band only from 0 to 0.6. Negative pitch tilts the other
        // way straight away.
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
        // A symmetric roll dead band of ±0.8 radians, wider than the other camera script uses.
        if (roll < -0.8f)
        {
            transform.Rotate(Vector3.back, roll * 2.0f);

        }
        if (roll > 0.8f)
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
        // The top speed starts above 1.7 here. Speed goes 0.2, 1, 3, 5, 50 as |z| passes 0.2, 0.8,
        // 1.0, 1.2 and 1.7; the last threshold passed wins.
        if (Mathf.Abs(z_axis_value) > 1.7f)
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

                        // The end point follows forward motion. On backward motion it follows only
                        // past the start, otherwise it resets to the start.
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
            // Displacement × 0.2; for example, 40 → 8 units forward.
            transform.position += transform.forward * (pinchEndZPosition - pinchStartZPosition) * 0.2f;
        }

    }
    /// <summary>
    /// Move the camera FOWARD or BACKWARD by the Palm position (if palm close than foward, if open or far then backward)
    /// </summary>
    /// <param name="hand"></param>
    private void moveFBByClosedHand(Hand hand)
    {
        Vector palmPosition = hand.PalmPosition;
        // Start dragging on a full fist and record the palm Z. Opening any finger ends the drag
        // and applies the move.
        if (IsHandFullClosed(hand))
        { // check full close
            // not dragging -> start dragging
            if (!palmDraging)
            {
                palmDraging = true;
                Debug.Log("Palm draging");
                palmStartZPosition = palmPosition.z;
                palmEndZPosition = palmStartZPosition;
            }
            // dragging -> keep dragging
            else
            {
                // position for this frame
                float actualPalmPosition = palmPosition.z;
                // position for prev frame
                Frame prevFrame = controller.Frame(PREVIOUS_FRAME_ID);
                if (prevFrame != null && prevFrame.IsValid)
                {
                    // Compares against the frontmost hand of the previous frame, not by hand Id. A
                    // different hand there gives a misleading diff.
                    Hand hand_prev = prevFrame.Hands.Frontmost;
                    if (hand_prev != null && hand_prev.IsValid)
                    {
                        float prevFrameZPosition = hand_prev.PalmPosition.z;
                        float diff = actualPalmPosition - prevFrameZPosition;
                        if (diff > 0)
                        {
                            palmEndZPosition = actualPalmPosition;
                        }
                        else
                        {
                            if (actualPalmPosition < palmStartZPosition)
                            {
                                palmEndZPosition = actualPalmPosition;
                            }
                            else
                            {

                                palmEndZPosition = palmStartZPosition;
                            }
                        }
                    }
                }

            }
        }
        else if (palmDraging && !IsHandFullClosed(hand))
        { // not full close -> stop dragging
            Debug.Log("End palm draging");
            palmDraging = false;
            palmEndZPosition = palmPosition.z;
            Debug.Log("Distance pinched: " + (palmEndZPosition - palmStartZPosition));
            // Moves by twice the palm Z displacement; for example, 30 → 60 units forward.
            transform.position += transform.forward * (palmEndZPosition - palmStartZPosition) * 2;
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
        // Open means exactly 5 extended fingers.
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
        // Same dispatch as the other camera script: all 5 fingers open gives free flight, anything
        // else gives the pinch handler.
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

/*
 * Polls the Leap Motion controller each frame. It reads the first extended finger of the frontmost
 * hand into a local variable.
 */
using UnityEngine;
using Leap;
public class FingerRender : MonoBehaviour
{
    public GameObject fingerCircle;
    public Camera UICam;
    private Controller controller;

    void Start()
    {
        // The Controller connects to the Leap service; Frame() then returns the latest tracking
        // frame.
        controller = new Controller();
    }

    void Update()
    {
        Frame frame = controller.Frame();     
        Hand hand = frame.Hands.Frontmost;
        if (hand != null )
        {         
            FingerList extendedFingers = hand.Fingers.Extended();
            Finger frontmostExtendedFinger = extendedFingers[0];
        }       
    }

}

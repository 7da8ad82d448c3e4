/*
 * Drives the simulation's scale and time speed with Leap Motion circle gestures. Start enables
 * circle and swipe gestures and tunes their thresholds. Each frame picks the hand with the highest
 * palm z, then walks the frame's gestures. A circle made with one extended index finger steps
 * GlobalParameter.SpaceObjectsScaling.planetScale2, and a circle made with two extended fingers
 * steps timeSpeedUp2. Whether the value goes up or down depends on the angle between the pointing
 * direction and the circle's normal. Swipes only log left or right.
 */
using UnityEngine;
using System;
using Leap;

public class GestureHands : MonoBehaviour {

    private Controller controller;

    void Start()
    {
        controller = new Controller();
        // Gestures must be enabled here or frame.Gestures() reports none of that type.
        controller.EnableGesture(Gesture.GestureType.TYPE_CIRCLE);
        controller.EnableGesture(Gesture.GestureType.TYPE_SWIPE);

        // Minimum circle radius in millimetres and minimum arc in radians; swipes need 150 mm of
        // travel at 500 mm/s. Save commits these to the service.
        controller.Config.SetFloat("Gesture.Circle.MinRadius", 20.0f);
        controller.Config.SetFloat("Gesture.Circle.MinArc", 4.0f);
        controller.Config.SetFloat("Gesture.Swipe.MinLength", 150.0f);
        controller.Config.SetFloat("Gesture.Swipe.MinVelocity", 500f);
        controller.Config.Save();
    }

    void Update()
     {
         Frame frame = controller.Frame();
         GestureList gestures = frame.Gestures();
         Hand closestHand = null;
         // Starting at float.MinValue lets the first hand examined always become the candidate.
         float closestPalmZ = float.MinValue;

         for (int i = 0; i < frame.Hands.Count; i++)
         {
             float palmZ = frame.Hands[i].PalmPosition.ToUnityScaled().z;

             // check the palm z of this hand - we will control only the closest one (by highest palm z)
             if (palmZ > closestPalmZ)
             {
                 closestPalmZ = palmZ;
                 closestHand = frame.Hands[i];
             }
         }

         // With no hands in the frame, no gesture is acted on.
         if (closestHand == null)
         {
             return;
         }

         FingerList fingers = closestHand.Fingers;

         Finger frontmostFinger = closestHand.Fingers.Frontmost;
         for (int i = 0; i < gestures.Count; i++)
         {
             Gesture gesture = gestures[i];

             #region circle
             // update zoom level
             if (gesture.Type == Gesture.GestureType.TYPE_CIRCLE)
             {
                 #region zoomByOneFinger
                 // Needs the frontmost finger to be an extended index finger with no other finger
                 // extended, which keeps this branch apart from the two-finger one below.
                 if (frontmostFinger.Type() == Finger.FingerType.TYPE_INDEX && frontmostFinger.IsExtended && fingers.Extended().Count==1)
                 {                     
                     CircleGesture circle = new CircleGesture(gesture);                     
                     // The angle uses the frontmost pointable of the whole frame, not only of
                     // closestHand.
                     Vector direction = frame.Pointables.Frontmost.Direction;
                     // AngleTo is in radians; 0.785 is about 45 degrees. At or under it counts as
                     // one turning sense (increase), above it as the other (decrease).
                     float angle = direction.AngleTo(circle.Normal);
                     Debug.Log(GlobalParameter.SpaceObjectsScaling.planetScale);      
                     // planetScale2 rises one step at a time until it reaches 50; at 49 one more
                     // circle makes it 50, and later circles in that sense change nothing.
                     if (GlobalParameter.SpaceObjectsScaling.planetScale2 <= 50)
                     {
                         // At exactly 0.785 with planetScale2 already 50, the first test fails and
                         // the else branch lowers the value instead.
                         if (angle <= 0.785 && GlobalParameter.SpaceObjectsScaling.planetScale2 != 50)
                         {
                             GlobalParameter.SpaceObjectsScaling.planetScale2++;                                 
                         }
                    
                         else if (angle >= 0.785)
                         {
                             // The lower bound checks planetScale, not planetScale2: planetScale2
                             // drops only while planetScale is at least 3.
                             double scale=GlobalParameter.SpaceObjectsScaling.planetScale - 1;
                             if (scale >= 2)
                             {
                                 GlobalParameter.SpaceObjectsScaling.planetScale2--;                                 
                             }                           
                         }
                     }                                        
                 }
                 #endregion
                 #region timeSpeedUp
                 // Any two extended fingers qualify, whatever their type.
                 if (fingers.Extended().Count == 2)
                 {
                     CircleGesture circle = new CircleGesture(gesture);
                     Vector direction = frame.Pointables.Frontmost.Direction;
                     float angle = direction.AngleTo(circle.Normal);
                     Debug.Log(GlobalParameter.SpaceObjectsScaling.timeSpeedUp2);
                     // Steps are 1000. Increases stop once timeSpeedUp2 reaches 450000, and
                     // decreases need it to be at least 1002, so 1500 drops to 500 and then stays.
                     if (GlobalParameter.SpaceObjectsScaling.timeSpeedUp2 <= 451365)
                     {
                         if (angle <= 0.785 && GlobalParameter.SpaceObjectsScaling.timeSpeedUp2 < 450000)
                         {
                             GlobalParameter.SpaceObjectsScaling.timeSpeedUp2 += 1000;
                         }

                         else if (angle >= 0.785)
                         {
                             double speed = GlobalParameter.SpaceObjectsScaling.timeSpeedUp2 - 1000;
                             if (speed >= 2)
                             {
                                 GlobalParameter.SpaceObjectsScaling.timeSpeedUp2 -= 1000;
                             }
                         }
                     }                  
                 }  
                 #endregion
             }
             #endregion
             #region swipe
             // Only the sign of the swipe's x direction is used; an x of exactly 0 logs nothing.
             if (gesture.Type == Gesture.GestureType.TYPE_SWIPE)
             {               
                 SwipeGesture swipe = new SwipeGesture(gesture);
                 Vector direction = swipe.Direction;
                 if (direction.x < 0) { Debug.Log("Left");  }
                 else if (direction.x >0) { Debug.Log("Right"); }
                 
             }
            #endregion
         }                  
    }
}

using System;
using GlobalParameter;
using Leap;
using UnityEngine;
using Xunit;

public class CameraFlightTests : SceneTest
{
    // An open hand: palm x turns, pitch and roll past their dead zones tilt and roll, palm height
    // climbs or sinks and palm depth moves; each script has its own thresholds.
    [Theory]
    [InlineData(typeof(MovingCameraByLeap), 50, 230, -80, -0.3, -0.7, 30, 5, true, false)]
    [InlineData(typeof(MovingCameraByLeapCompare), 50, 230, -80, -0.3, -0.7, 30, 50, true, true)]
    [InlineData(typeof(MovingCameraByLeapEclipse), 50, 230, -80, -0.3, -0.7, 30, 5, true, false)]
    [InlineData(typeof(MovingCameraByLeap), 0, 125, -5, 0.3, 0.3, 0, 0, false, false)]
    [InlineData(typeof(MovingCameraByLeapCompare), 0, 125, -5, 0.3, 0.3, 0, 0, false, false)]
    [InlineData(typeof(MovingCameraByLeapEclipse), 0, 125, -5, 0.3, 0.3, 0, 0, false, false)]
    [InlineData(typeof(MovingCameraByLeap), 0, 30, 55, 0.7, 0.9, -30, -3, true, true)]
    [InlineData(typeof(MovingCameraByLeapCompare), 0, 30, 55, 0.7, 0.9, -30, -3, true, true)]
    [InlineData(typeof(MovingCameraByLeapEclipse), 0, 30, 55, 0.7, 0.9, -30, -3, true, true)]
    public void OpenHandTurnsTiltsRollsClimbsAndMoves(Type script, float x, float y, float z, double pitch, double roll,
        float climb, float move, bool tilts, bool rolls)
    {
        Transform cam = new GameObject("cam", script).transform;
        Hand hand = HandAt(x, y, z);
        hand.Direction = new Vector(0, (float)Math.Sin(pitch), -(float)Math.Cos(pitch));
        hand.PalmNormal = new Vector((float)Math.Sin(roll), -(float)Math.Cos(roll), 0);
        Hold(hand);
        Run();
        Quaternion turn = Quaternion.AngleAxis(x * 0.04f, Vector3.up) *
                          Quaternion.AngleAxis(tilts ? (float)pitch * 2 : 0, Vector3.left);
        Near(turn * (Vector3.up * climb + Vector3.forward * move), cam.position);
        Near(turn * Vector3.forward, cam.forward);
        Near(turn * Quaternion.AngleAxis(rolls ? (float)roll * 2 : 0, Vector3.back) * Vector3.up, cam.up);
    }

    // A pinch moves nothing until it is released; the release threshold and the factor are the
    // script's own. The hand comes into view after a frame with no hand, and mid-pinch it is seen
    // anew (a finger seen in no earlier frame).
    [Theory]
    [InlineData(typeof(MovingCameraByLeap), 0, 8)]
    [InlineData(typeof(MovingCameraByLeapCompare), 10, 10)]
    [InlineData(typeof(MovingCameraByLeapEclipse), 0, 8)]
    public void ReleasedPinchMovesByItsZTravel(Type script, float afterNarrowOpening, float afterWideOpening)
    {
        Transform cam = new GameObject("cam", script).transform;
        Run();
        Pinch(10, -100, 1);
        Run();
        Pinch(10, -60, 2);
        Run();
        Assert.Equal(0, cam.position.z, 3);
        Pinch(26.5f, -60, 2);
        Run();
        Assert.Equal(afterNarrowOpening, cam.position.z, 3);
        Pinch(40, -60, 2);
        Run();
        Assert.Equal(afterWideOpening, cam.position.z, 3);
    }

    // The thumb, a distance left of the index tip; the other fingers curled.
    private static void Pinch(float apart, float indexZ, int handId)
    {
        Hand hand = HandAt(0, 200, 0, "00000", handId);
        hand.Fingers[0].TipPosition = new Vector(-apart, 200, -30);
        hand.Fingers[1].TipPosition = new Vector(0, 200, indexZ);
        Hold(hand);
    }

    [Fact]
    public void NoHandOrAClosedHand_NothingMovesAndNothingFails()
    {
        Camera cam = Add<Camera>();
        Transform[] flown = { Add<MovingCameraByLeap>().transform, Add<MovingCameraByLeapCompare>().transform, Add<MovingCameraByLeapEclipse>().transform };
        Add<GestureHands>();
        Add<FingerRender>();
        FingerRenderer2 cursor = Add<FingerRenderer2>();
        cursor.UICam = cam;
        new GameObject("cursor").transform.parent = cursor.transform;
        LeapFingerDraw draw = Add<LeapFingerDraw>();
        draw.UIcam = draw.MainCam = cam;
        Add<LeapTouchUpdater>();
        Add<TouchSpawner>();
        Run(2);
        Hold(HandAt(0, 200, 0, "00000"));
        Run(2);
        foreach (Transform t in flown)
        {
            Near(Vector3.zero, t.position);
        }
        Assert.Empty(GUI.drawn);
        Assert.Empty(LeapInput.touches);
        Assert.Equal(2, SpaceObjectsScaling.planetScale);
    }
}

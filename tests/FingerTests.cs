/*
 * Tests the fingertip scripts by holding scripted hands and running frames. Hands come from
 * HandAt, finger tips and touch distances are set on them, and Hold puts them in the next frame. A
 * negative touch distance counts as touching and a positive one as not. Touches are checked
 * through LeapInput.touches, clicks through a button's onClick and a planet's panel, and drawing
 * through GUI.drawn. Helpers place the UI text and a sphere on the screen point and ray that the
 * index tip maps to, so that one touch hits both.
 */
using System.Linq;
using Leap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class FingerTests : SceneTest
{
    // Only the index extended, its tip where the interaction box gives (0.6, 0.7), after any other
    // hands given.
    private static Hand Index(float touchDistance, params Hand[] before)
    {
        Hand hand = HandAt(0, 200, 0, "01000");
        // The tip is set directly; per the comment above, the interaction box maps it to viewport
        // (0.6, 0.7), which AtTheTip and the screen checks below rely on.
        hand.Fingers[1].TipPosition = new Vector(24, 248, -30);
        hand.Fingers[1].TouchDistance = touchDistance;
        // Hands given in before come first in the frame, so the scripts must find the extended
        // index on a later hand.
        Hold(before.Append(hand).ToArray());
        return hand;
    }

    // A finger draw on one camera, a text on the fingertip's screen point under the given parent and
    // a sphere, with the given component, on the fingertip's ray.
    private static T AtTheTip<T>(Transform textParent) where T : Component
    {
        Camera cam = Add<Camera>();
        Add<EventSystem>();
        LeapFingerDraw draw = Add<LeapFingerDraw>();
        draw.UIcam = draw.MainCam = cam;
        Text text = Add<Text>(textParent.name + " text", typeof(RectTransform));
        text.transform.parent = textParent;
        // The text sits on the screen point for viewport (0.6, 0.7), and its 100 by 40 rectangle,
        // centred there, is what the event system's raycast tests.
        text.transform.position = new Vector3(0.6f * Screen.width, 0.7f * Screen.height, 0);
        ((RectTransform)text.transform).sizeDelta = new Vector2(100, 40);
        T sphere = Add<T>("Mars", typeof(SphereCollider));
        Ray ray = cam.ViewportPointToRay(new Vector3(0.6f, 0.7f, 0));
        // The sphere is 50 units down the ray through the same viewport point, scaled to 10, so
        // the fingertip's ray hits it.
        sphere.transform.position = ray.origin + ray.direction * 50;
        sphere.transform.localScale = new Vector3(10, 10, 10);
        return sphere;
    }

    [Fact]
    public void IndexTipDrawsTheGlow_AndATouchPulledBackClicksTheButtonAndThePlanet()
    {
        Button button = Add<Button>("Play", typeof(RectTransform));
        int clicks = 0;
        button.onClick.AddListener(() => clicks++);
        ObjectClicked planet = AtTheTip<ObjectClicked>(button.transform);
        planet.panel = new GameObject("Mars panel");
        planet.panel.SetActive(false);
        // A closed hand comes first in the frame; the other hand's index is the one extended.
        Index(-0.5f, HandAt(-100, 200, 0, "00000", 2));
        Run();
        // The glow is the one GUI draw; its centre is at 0.6 of the width and 0.3 of the height,
        // because GUI y runs down from the top: 1 - 0.7 = 0.3.
        Rect glow = GUI.drawn.Single().position;
        Assert.Equal(0.6f * Screen.width, glow.x + glow.width / 2, 2);
        Assert.Equal(0.3f * Screen.height, glow.y + glow.height / 2, 2);
        // A touch alone clicks nothing.
        Assert.Equal(0, clicks);
        Index(0.5f);
        Run();
        // Pulling the finger back to a positive distance clicks: the raycast hits the text, whose
        // parent holds the button, and the sphere toggles its panel on.
        Assert.Equal(1, clicks);
        Assert.True(planet.panel.activeSelf);
    }

    [Fact]
    public void ATouchPulledBackOverAGraphicWithNoButtonAndAColliderWithNoPanelClicksNothing()
    {
        // Here the text's parent has no Button and the sphere is a bare SphereCollider, with no
        // ObjectClicked or panel.
        AtTheTip<SphereCollider>(new GameObject("Panel").transform);
        Index(-0.5f);
        Run();
        Index(0.5f);
        Run();
        // The frame ran through to the border and the glow.
        Assert.Equal(2, GUI.drawn.Count);
    }

    [Fact]
    public void TouchingFingerBecomesATouch_AndEachNewTouchSpawnsOneCube()
    {
        Camera cam = Add<Camera>();
        Add<LeapTouchUpdater>();
        Add<TouchSpawner>();
        Index(-0.2f);
        Run();
        Assert.Equal(TouchPhase.Began, LeapInput.touches.Single().phase);
        GameObject cube = GameObject.Find("Cube(Clone)");
        // The first touching frame began a touch, and the spawner placed one cube 10 units from
        // the camera at the touch's screen point.
        Near(cam.ScreenToWorldPoint(new Vector3(0.6f * Screen.width, 0.7f * Screen.height, 10)), cube.transform.position);
        // Renaming the cube lets the Find below show that a Moved frame spawns no second cube.
        cube.name = "first cube";
        Index(-0.3f);
        Run();
        Assert.Equal(TouchPhase.Moved, LeapInput.touches.Single().phase);
        Assert.Null(GameObject.Find("Cube(Clone)"));
        Index(0.5f);
        Run();
        // At a positive distance the touch ends and is removed.
        Assert.Empty(LeapInput.touches);
    }

    [Fact]
    public void HoveringIsNoTouch_AndATouchAgainIsANewTouch()
    {
        Hand hand = Index(-0.1f);
        // The middle finger hovers at 0.5, so only the index counts as touching.
        hand.Fingers[2].TouchDistance = 0.5f;
        // ReadTouch is called directly, with no frame run, to turn the held hands into
        // LeapInput.touches.
        LeapInput.ReadTouch();
        LeapTouch first = LeapInput.touches.Single();
        Assert.Equal(hand.Fingers[1].Id, first.fingerId);
        hand.Fingers[1].TouchDistance = 0.5f;
        LeapInput.ReadTouch();
        // A distance of exactly 0 counts as touching again; the new touch gets a larger id than
        // the first and starts at Began.
        hand.Fingers[1].TouchDistance = 0;
        LeapInput.ReadTouch();
        Assert.True(LeapInput.touches.Single().touchId > first.touchId);
        Assert.Equal(TouchPhase.Began, LeapInput.touches.Single().phase);
    }

    [Fact]
    public void CursorFollowsAFrontmostIndex_AndHidesOtherwise()
    {
        Camera ui = Add<Camera>();
        FingerRenderer2 pointer = Add<FingerRenderer2>();
        pointer.UICam = ui;
        Transform cursor = new GameObject("cursor").transform;
        cursor.parent = pointer.transform;
        Add<FingerRender>().UICam = ui;
        Hold(HandAt(0, 200, 0, "01000"));
        Run();
        Assert.True(cursor.gameObject.activeSelf);
        // The index tip, 0.02 scene units a millimetre, seen from the camera 10 units ahead.
        Vector3 tip = new Vector3(-30, 200, 80) * 0.02f;
        // The tip is (-0.6, 4, 1.6) in scene units, so the cursor sits at (-0.6 * 10 / 1.6, 4 * 10
        // / 1.6, 0) = (-3.75, 25, 0).
        Near(new Vector3(tip.x * 10 / tip.z, tip.y * 10 / tip.z, 0), cursor.localPosition);
        Hold(HandAt(0, 200, 0));
        Run();
        // With a hand from HandAt's defaults the cursor is hidden.
        Assert.False(cursor.gameObject.activeSelf);
    }
}

using System.Linq;
using Leap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class FingerTests : SceneTest
{
    // Only the index extended, its tip where the interaction box gives (0.6, 0.7).
    private static Hand Index(float touchDistance)
    {
        Hand hand = HandAt(0, 200, 0, "01000");
        hand.Fingers[1].TipPosition = new Vector(24, 248, -30);
        hand.Fingers[1].TouchDistance = touchDistance;
        Hold(hand);
        return hand;
    }

    [Fact]
    public void IndexTipDrawsTheGlow_AndATouchPulledBackClicksTheButtonAndThePlanet()
    {
        Camera cam = Add<Camera>();
        Add<EventSystem>();
        LeapFingerDraw draw = Add<LeapFingerDraw>();
        draw.UIcam = draw.MainCam = cam;
        Button button = Add<Button>("Play", typeof(RectTransform));
        int clicks = 0;
        button.onClick.AddListener(() => clicks++);
        Text text = Add<Text>("Play text", typeof(RectTransform));
        text.transform.parent = button.transform;
        text.transform.position = new Vector3(0.6f * Screen.width, 0.7f * Screen.height, 0);
        ((RectTransform)text.transform).sizeDelta = new Vector2(100, 40);
        ObjectClicked planet = Add<ObjectClicked>("Mars", typeof(SphereCollider));
        planet.panel = new GameObject("Mars panel");
        planet.panel.SetActive(false);
        Ray ray = cam.ViewportPointToRay(new Vector3(0.6f, 0.7f, 0));
        planet.transform.position = ray.origin + ray.direction * 50;
        planet.transform.localScale = new Vector3(10, 10, 10);
        Index(-0.5f);
        Run();
        Rect glow = GUI.drawn.Single().position;
        Assert.Equal(0.6f * Screen.width, glow.x + glow.width / 2, 2);
        Assert.Equal(0.3f * Screen.height, glow.y + glow.height / 2, 2);
        Assert.Equal(0, clicks);
        Index(0.5f);
        Run();
        Assert.Equal(1, clicks);
        Assert.True(planet.panel.activeSelf);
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
        Near(cam.ScreenToWorldPoint(new Vector3(0.6f * Screen.width, 0.7f * Screen.height, 10)), cube.transform.position);
        cube.name = "first cube";
        Index(-0.3f);
        Run();
        Assert.Equal(TouchPhase.Moved, LeapInput.touches.Single().phase);
        Assert.Null(GameObject.Find("Cube(Clone)"));
        Index(0.5f);
        Run();
        Assert.Empty(LeapInput.touches);
    }

    [Fact]
    public void HoveringIsNoTouch_AndATouchAgainIsANewTouch()
    {
        Hand hand = Index(-0.1f);
        hand.Fingers[2].TouchDistance = 0.5f;
        LeapInput.ReadTouch();
        LeapTouch first = LeapInput.touches.Single();
        Assert.Equal(hand.Fingers[1].Id, first.fingerId);
        hand.Fingers[1].TouchDistance = 0.5f;
        LeapInput.ReadTouch();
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
        Near(new Vector3(tip.x * 10 / tip.z, tip.y * 10 / tip.z, 0), cursor.localPosition);
        Hold(HandAt(0, 200, 0));
        Run();
        Assert.False(cursor.gameObject.activeSelf);
    }
}

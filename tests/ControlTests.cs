/*
 * Tests the desktop control scripts by driving the stubbed Input and the frame loop from
 * SceneTest. Each test adds a script with Add and sets mouse axes, buttons, keys or the mouse
 * position. It then runs one or more frames with Run and checks the result: the transform, the
 * main camera, a panel's active state or the files written. Input settings stay in force across
 * frames until the test changes them, so the order of the Set calls and Run calls is the scenario.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
    [Fact]
    public void MouseTurnsTheView_PitchClampedAt60()
    {
        MouseLook look = Add<MouseLook>(null, typeof(Rigidbody));
        Input.SetAxis("Mouse X", 2);
        Input.SetAxis("Mouse Y", 1);
        Run();
        Assert.True(look.GetComponent<Rigidbody>().freezeRotation);
        // Mouse X 2 turned the yaw to 30 and Mouse Y 1 tilted the pitch up by 15, read back as
        // 345: 15 degrees per axis unit.
        Near(new Vector3(345, 30, 0), look.transform.localEulerAngles, 0.01);
        Input.SetAxis("Mouse Y", 5);
        Run();
        // Mouse Y 5 would take the pitch from -15 to -90, but it stops at -60, read as 300; the
        // yaw adds another 30, giving 60.
        Near(new Vector3(300, 60, 0), look.transform.localEulerAngles, 0.01);
    }

    [Fact]
    public void MiddleButtonDragZoomsAlongTheView()
    {
        ZoomCamera zoom = Add<ZoomCamera>(null, typeof(Camera));
        Input.mousePosition = new Vector3(500, 300, 0);
        Input.SetMouseButton(2, true);
        Run();
        Input.mousePosition = new Vector3(500, 300 + Screen.height / 2f, 0);
        Run();
        // Dragging up by half the screen height with the middle button moved the camera 2 units
        // along its forward, z.
        Near(new Vector3(0, 0, 2), zoom.transform.position);
        Input.SetMouseButton(2, false);
        Run();
        // Releasing the button leaves the camera where the drag put it.
        Near(new Vector3(0, 0, 2), zoom.transform.position);
    }

    [Fact]
    public void Keys1And2SwitchTheCamera()
    {
        SwitchCamera switcher = Add<SwitchCamera>();
        switcher.camera1 = Add<Camera>("one");
        switcher.camera2 = Add<Camera>("two");
        Run();
        Assert.Same(switcher.camera1, Camera.main);
        Input.SetKey("2", true);
        Run();
        Assert.Same(switcher.camera2, Camera.main);
        Assert.False(switcher.camera1.enabled);
        // Key 2 is still set when 1 is pressed, and camera one still becomes the main camera.
        Input.SetKey("1", true);
        Run();
        Assert.Same(switcher.camera1, Camera.main);
        Assert.False(switcher.camera2.enabled);
    }

    [Fact]
    public void HoldingCSavesNumberedScreenshots()
    {
        // The files are looked for in the current directory, so the test points it at a temporary
        // one and restores and deletes it in finally.
        string dir = Directory.CreateTempSubdirectory().FullName, was = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(dir);
        try
        {
            Add<ScreenShots>();
            Input.SetKey("c", true);
            Run(2);
            Input.SetKey("c", false);
            Run();
            // Two frames with c held gave two files, numbered from 0; the frame after release
            // added none.
            Assert.Equal(new[] { "screen_0.png", "screen_1.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
        }
        finally
        {
            Directory.SetCurrentDirectory(was);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void ClickingAPlanetTogglesItsPanel_ADragDoesNot()
    {
        Camera cam = Add<Camera>();
        ObjectClicked planet = Add<ObjectClicked>("Mars", typeof(SphereCollider));
        planet.cam = cam;
        planet.panel = new GameObject("Mars panel");
        planet.panel.SetActive(false);
        planet.transform.position = new Vector3(3, 2, 20);
        Vector3 over = cam.WorldToScreenPoint(planet.transform.position);
        Input.mousePosition = new Vector3(over.x, over.y, 0);
        Input.SetMouseButton(0, true);
        Run();
        Input.SetMouseButton(0, false);
        Run();
        Assert.True(planet.panel.activeSelf);
        Input.SetMouseButton(0, true);
        Run();
        // The mouse moves away between press and release, so this is a drag, and the panel opened
        // by the click stays open.
        Input.mousePosition = new Vector3(800, 600, 0);
        Input.SetMouseButton(0, false);
        Run();
        Assert.True(planet.panel.activeSelf);
    }
}

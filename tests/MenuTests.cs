/*
 * Tests menu buttons, the sliding menu panel, planet labels, the camera tour and the camera's
 * placement at start. Each test builds objects with Add, wires the scripts' public fields directly
 * or by reflection, runs frames, and checks camera transforms with Near. Level loading, quitting
 * and GUI drawing are observed through engine statics such as Application.loadedLevelName and
 * GUI.drawn.
 */
using System;
using System.Linq;
using ButtonAction;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuButtonsLoadScenesQuitFollowAPlanetAndMoveTheView()
    {
        Camera cam = Add<Camera>();
        cam.transform.position = new Vector3(0, 10, -100);
        MenuButtonActions menu = Add<MenuButtonActions>();
        menu.cam = cam;
        menu.sun = new GameObject("Sun").transform;
        menu.labels = new GameObject("labels");
        Run();
        // Each button action is paired with the level name it must leave recorded as loaded.
        foreach (var (click, level) in new (Action, string)[] { (menu.loadMainScene, "test"), (menu.loadComparationScene, "compare"), (menu.loadMenu, "intro"), (menu.loadGame, "game") })
        {
            click();
            Assert.Equal(level, Application.loadedLevelName);
        }
        menu.exitApp();
        Assert.True(Application.quitRequested);
        Transform planet = new GameObject("Mars").transform;
        planet.position = new Vector3(100, 0, 0);
        // The expected camera point (103, 0.75, -1) lies 3 to the side of, 0.75 above and 1 behind
        // the planet at (100, 0, 0).
        planet.localScale = new Vector3(0, 0, 2);
        menu.fallowPlanet(planet);
        Near(new Vector3(103, 0.75f, -1), cam.transform.position);
        // After following, the camera faces the world origin, where the Sun object sits.
        Near(Vector3.Normalize(-cam.transform.position), cam.transform.forward);
        menu.CompareStartingCamPosition();
        // The start position is the one the camera had when the first Run started the script.
        Near(new Vector3(0, 10, -100), cam.transform.position);
        menu.lookFromUp();
        Near(new Vector3(0, 4000, 0), cam.transform.position);
        Near(Vector3.down, cam.transform.forward);
        menu.setLabelActive();
        // The labels object starts active, so one call switches it off.
        Assert.False(menu.labels.activeSelf);
    }

    [Fact]
    public void MenuPanelStartsShiftedByItsWidth_AndEachToggleFlipsIsHidden()
    {
        UIManagerAnimationScript menu = Add<UIManagerAnimationScript>();
        menu.contentPanel = Add<Animator>("Panel", typeof(RectTransform));
        // The animator starts disabled so the test can see that the first toggle enables it.
        menu.contentPanel.enabled = false;
        RectTransform panel = (RectTransform)menu.contentPanel.transform;
        panel.sizeDelta = new Vector2(300, 600);
        Run();
        // After the first frame the panel sits shifted right by its 300 width.
        Assert.Equal(300, panel.anchoredPosition.x);
        menu.toogleMenu();
        Assert.True(menu.contentPanel.enabled && menu.contentPanel.GetBool("isHidden"));
        menu.toogleMenu();
        Assert.False(menu.contentPanel.GetBool("isHidden"));
    }

    [Fact]
    public void LabelsShowPlanetNamesUnderTheOrderedGui_AndHideWithTheLabelsObject()
    {
        Camera cam = Add<Camera>();
        Add<GUIOrder>();
        GameObject labels = new GameObject("labels");
        ObjectLabel label = Add<ObjectLabel>("Mars label");
        label.transform.parent = labels.transform;
        label.target = new GameObject("Mars").transform;
        label.target.position = new Vector3(2, 1, 10);
        // Even with GUIDepth set to 3, the drawn label is expected at depth 0 while GUIOrder is
        // present.
        ObjectLabel.GUIDepth = 3;
        Run();
        GUIDraw drawn = GUI.drawn.Single();
        Vector3 screen = cam.WorldToScreenPoint(label.target.position);
        Assert.Equal("Mars", drawn.text);
        Assert.Equal(screen.x, drawn.position.x);
        // GUI coordinates count y from the top, so the screen y is flipped against Screen.height.
        Assert.Equal(Screen.height - screen.y, drawn.position.y);
        Assert.Equal(0, drawn.depth);
        labels.SetActive(false);
        Run();
        // Deactivating the parent labels object stops the child label from drawing.
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void TourVisitsPlanet02To10ThenPlanet01AndStops()
    {
        CameraAnimation tour = Add<CameraAnimation>();
        Transform[] planets = Enumerable.Range(1, 10).Select(i => new GameObject("planet" + i).transform).ToArray();
        for (int i = 0; i < 10; i++)
        {
            // Planets are laid 4 apart along x from -145, and planet01 is then moved 3 above
            // planet10.
            planets[i].position = new Vector3(-145 + 4 * i, i == 0 ? 3 : 0, -92);
            // The fields are named planet01 to planet10, so the index gets a two-digit suffix.
            typeof(CameraAnimation).GetField("planet" + (i + 1).ToString("00")).SetValue(tour, planets[i]);
        }
        planets[0].position = planets[9].position + Vector3.up * 3;
        // After nine frames the camera has reached planet10, facing +x along the row; one more
        // frame takes it to planet01.
        Run(9);
        Near(planets[9].position, tour.transform.position);
        Near(new Vector3(1, 0, 0), tour.transform.forward);
        Run();
        Near(planets[0].position, tour.transform.position);
        Vector3 stop = tour.transform.position;
        planets[0].position = planets[1].position;
        // Moving planet01 afterwards does not move the camera, which shows the tour has stopped.
        Run(3);
        Near(stop, tour.transform.position);
    }

    [Fact]
    public void CameraIsPlacedBesideTheTargetTwoSecondsAfterStart()
    {
        Camera cam = Add<Camera>();
        CameraPositingAtStart positing = Add<CameraPositingAtStart>();
        positing.target = new GameObject("Earth").transform;
        positing.target.position = new Vector3(10, 0, 0);
        // For the first 99 frames the camera stays at the origin.
        Run(99);
        Near(Vector3.zero, cam.transform.position);
        Run(3);
        // d is 384400 km in scene units plus 2, about 4.563, giving an expected point near
        // (14.563, 0, -0.570) with the camera facing back toward the target along -x.
        float d = 384400 / 150000f + 2;
        Near(new Vector3(10 + d, 0, -d / 8), cam.transform.position);
        Near(new Vector3(-1, 0, 0), cam.transform.forward);
    }

    [Fact]
    public void WithNoTarget_TheCameraStays()
    {
        Camera cam = Add<Camera>();
        Add<CameraPositingAtStart>();
        Run(150);
        Near(Vector3.zero, cam.transform.position);
    }
}

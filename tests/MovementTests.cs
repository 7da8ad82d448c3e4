/*
 * Checks orbits, spins and sizes of scene bodies against figures where one scene unit is 150,000
 * km. RunAt fakes elapsed real time; at the default speed of 365 each real second counts as
 * 365/86400 days. Turned gives an expected orbit point and Spun an expected forward axis, both as
 * turns about y.
 */
using System;
using GlobalParameter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Published figures: one scene unit is 150,000 km, periods in days.
public class MovementTests : SceneTest
{
    [Fact]
    public void EarthOrbitsTiltedAndSpinning_AndItsAtmosphereKeepsItsPlaceLarger()
    {
        EarthMovement earth = Add<EarthMovement>();
        EarthAtmospahreMovement air = Add<EarthAtmospahreMovement>();
        RunAt(1000);
        // 1000 real seconds at speed 365 are about 4.2245 days.
        double days = 1000 * 365 / 86400.0;
        // The orbit radius is about 997.3 units, so the tolerance is widened to 0.05.
        Near(Turned(149597870.7 / 150000, -360 * days / 365.256), earth.transform.position, 0.05);
        Near(earth.transform.position, air.transform.position);
        Near(Spun(-360 * days), earth.transform.forward);
        // The spin axis is tilted 3 degrees from vertical, so up.y is cos 3°.
        Assert.Equal(Math.Cos(3 * Math.PI / 180), earth.transform.up.y, 3);
        Assert.Equal(2 * 100 * 6371 / 150000.0, earth.transform.localScale.x, 3);
        // The atmosphere uses 6471 instead of 6371 km, so it stays slightly larger than Earth.
        Assert.Equal(2 * 100 * 6471 / 150000.0, air.transform.localScale.x, 3);
    }

    [Fact]
    public void VenusOrbitsAndSpins()
    {
        VenusMovement venus = Add<VenusMovement>();
        RunAt(10000);
        double days = 10000 * 365 / 86400.0;
        Near(Turned(108208000 / 150000.0, -360 * days / 224.701), venus.transform.position, 0.05);
        // Venus spins in the opposite sense to Earth, one turn per 116.75 days.
        Near(Spun(360 * days / 116.75), venus.transform.forward);
        Assert.Equal(2 * 100 * 6051.8 / 150000, venus.transform.localScale.x, 3);
    }

    [Fact]
    public void EuropaAndCallistoCircleJupiter_OutsideItsSize()
    {
        Transform jupiter = new GameObject("Jupiter").transform;
        jupiter.localScale = new Vector3(10, 10, 10);
        EuropaMovement europa = Add<EuropaMovement>();
        CallistoMovement callisto = Add<CallistoMovement>();
        europa.planet = callisto.planet = jupiter;
        RunAt(100);
        double days = 100 * 365 / 86400.0;
        Vector3 centre = Turned(778570000 / 150000.0, -360 * days / 4332.59);
        // The moons' offsets are measured from Jupiter's expected orbital point rather than from
        // the Jupiter object, which stays at the origin; Jupiter's scale magnitude √300, about
        // 17.32, is added to each distance.
        Near(Turned(671034 / 149597870.7 * 1000 + 10 + jupiter.localScale.magnitude, 360 * days / 3.551181), europa.transform.position - centre, 0.05);
        Near(Turned(1882709 / 149597870.7 * 2000 + 30 + jupiter.localScale.magnitude, 360 * days / 16.689), callisto.transform.position - centre, 0.05);
    }

    [Fact]
    public void EarthSpinsInPlace()
    {
        earthRotation earth = Add<earthRotation>();
        earth.transform.position = new Vector3(5, 0, 0);
        RunAt(100);
        Near(new Vector3(5, 0, 0), earth.transform.position);
        // earthRotation stays at its position and turns its up axis rather than its forward axis.
        Near(-Spun(-360 * 100 * 365 / 86400.0), earth.transform.up);
    }

    [Fact]
    public void DistanceReadoutShowsKmAndAu()
    {
        ChangeText readout = Add<ChangeText>("Distance", typeof(RectTransform), typeof(Text));
        readout.cam = Add<Camera>();
        readout.sun = new GameObject("Sun").transform;
        readout.cam.transform.position = new Vector3(0, 1200, -1600);
        Run();
        // The camera is 2000 units from the Sun, which is 300,000,000 km or about 2.0054 AU, shown
        // with spaces between thousands.
        Assert.Equal("300 000 000.00 km = 2.01 AU", readout.GetComponent<Text>().text.Trim());
    }

    [Theory]
    [InlineData(typeof(SunMovementCompare), 27.2753)]
    [InlineData(typeof(MercurMovementCompare), 175.94)]
    [InlineData(typeof(VenusMovementCompare), 116.75)]
    [InlineData(typeof(EarthMovementCompare), 1)]
    [InlineData(typeof(MoonMovementCompare), 29.5306)]
    [InlineData(typeof(MarsMovementCompare), 1.0275)]
    [InlineData(typeof(JupiterMovementCompare), 0.4136)]
    [InlineData(typeof(SaturnMovementCompare), 0.444)]
    [InlineData(typeof(UranMovementCompare), 0.7183)]
    [InlineData(typeof(NeptunMovementCompare), 0.6713)]
    [InlineData(typeof(PlutoMovementCompare), 6.3868)]
    public void CompareBodiesSpinOncePerSynodicPeriod(Type script, double days)
    {
        Transform body = new GameObject("body", script).transform;
        // The faked time is a quarter of the body's period, so each body should have turned 90
        // degrees.
        RunAt(days * 86400 / 4 / 365);
        Near(Spun(-90), body.forward, 5e-3);
    }

    [Fact]
    public void IntroSlidersSetTheSpeedAndPlanetSizeTheSceneShows()
    {
        IntroObjectsScaling sliders = Add<IntroObjectsScaling>();
        EarthMovement earth = Add<EarthMovement>();
        // The sliders replace the default speed of 365 with 1000 and the scale of 2 with 10.
        sliders.adjustSpeed(1000);
        sliders.adjudtPlanetSize(10);
        RunAt(100);
        Near(Spun(-360 * 100 * 1000 / 86400.0), earth.transform.forward);
        Assert.Equal(10 * 100 * 6371 / 150000.0, earth.transform.localScale.x, 3);
    }
}

/*
 * Checks that hand gestures read from the device change the shared planet scale and time speed,
 * and that swipes write their direction to standard error. Each test adds GestureHands, pushes a
 * frame holding one hand and a gesture, and runs a frame so the script reads it. Results are read
 * from the static SpaceObjectsScaling fields, which the base constructor resets to a scale of 2
 * and a speed of 365 before each test.
 */
using System;
using System.IO;
using GlobalParameter;
using Leap;
using UnityEngine;
using Xunit;

public class GestureTests : SceneTest
{
    // Clockwise, seen from the finger: the circle's normal points along the finger (-z).
    private static void Circle(string fingers, float normalZ)
    {
        // One hand at (0, 200, 0) with the given finger mask; the sign of the normal's z picks the
        // circle's direction.
        Device.Push(new Frame(new[] { HandAt(0, 200, 0, fingers) }, new CircleGesture(new Vector(0, 0, normalZ))));
    }

    [Fact]
    public void CirclesScalePlanetsAndTime_SwipesLogTheirSide()
    {
        Add<GestureHands>();
        EarthMovement earth = Add<EarthMovement>();
        // Earth's scale is planetScale × 100 × 6371 / 150000, so one finger circling clockwise
        // takes planetScale from 2 to 3, and the reverse circle below brings it back to 2.
        Circle("01000", -1);
        Run();
        Assert.Equal(3 * 100 * 6371 / 150000.0, earth.transform.localScale.x, 3);
        Circle("01000", 1);
        Run();
        Assert.Equal(2 * 100 * 6371 / 150000.0, earth.transform.localScale.x, 3);
        // With two fingers the circle changes time speed instead, here from 365 up by 1000 to
        // 1365.
        Circle("01100", -1);
        Run();
        Assert.Equal(1365, SpaceObjectsScaling.timeSpeedUp);
        // Standard error is captured and put back before the assertion, so the log holds only what
        // the swipes wrote.
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        Device.Push(new Frame(new[] { HandAt(0, 200, 0) }, new SwipeGesture(new Vector(-1, 0, 0))));
        Run();
        Device.Push(new Frame(new[] { HandAt(0, 200, 0) }, new SwipeGesture(new Vector(1, 0, 0))));
        Run();
        Console.SetError(stderr);
        // RemoveEmptyEntries drops the empty piece after the final newline.
        Assert.Equal(new[] { "Left", "Right" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// The rows show the bounds: scale stays within 2 to 50, speed within 365 to 450365, a 2365
    /// speed drops by 1000, and a mask with only the middle finger changes nothing.
    /// </summary>
    [Theory]
    [InlineData("01000", -1, 50, 365, 50, 365)]
    [InlineData("01000", 1, 2, 365, 2, 365)]
    [InlineData("00100", -1, 2, 365, 2, 365)]
    [InlineData("01100", 1, 2, 365, 2, 365)]
    [InlineData("01100", 1, 2, 2365, 2, 1365)]
    [InlineData("01100", -1, 2, 450365, 2, 450365)]
    public void CirclesKeepScaleAndSpeedWithinBounds(string fingers, float normalZ, double scale, double speed, double expectedScale, double expectedSpeed)
    {
        SpaceObjectsScaling.planetScale = scale;
        SpaceObjectsScaling.timeSpeedUp = speed;
        Add<GestureHands>();
        Circle(fingers, normalZ);
        Run();
        Assert.Equal(expectedScale, SpaceObjectsScaling.planetScale);
        Assert.Equal(expectedSpeed, SpaceObjectsScaling.timeSpeedUp);
    }
}

using System;
using System.Linq;
using GlobalParameter;
using Leap;
using UnityEngine;
using Xunit;

// The engine, the device and several scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, no hand over the device and the scales' first values.
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerLoop.Clear();
        Device.Clear();
        LeapInput.ReadTouch();
        GlobalParameters.startTime = Environment.TickCount;
        GlobalParameters.shadowCastAndRecived = true;
        SpaceObjectsScaling.planetScale = 2;
        SpaceObjectsScaling.timeSpeedUp = 365;
        EarthRotationGame.GameScr.resetScore();
    }

    protected static T Add<T>(string name = null, params Type[] more) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name, more.Append(typeof(T)).ToArray()).GetComponent<T>();
    }

    protected static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    // A first frame starts the scripts; the second runs as if startTime was that long ago.
    protected static void RunAt(double seconds)
    {
        Run();
        GlobalParameters.startTime = Environment.TickCount - (int)(seconds * 1000);
        Run();
    }

    protected static void Hold(params Hand[] hands) { Device.Push(new Frame(hands)); }

    // A hand whose fingers, thumb first, are extended where the mask has a 1.
    protected static Hand HandAt(float x, float y, float z, string fingers = "11111", int id = 1)
    {
        return new Hand(id, new Vector(x, y, z), fingers.Select(c => c == '1').ToArray());
    }

    // (d, 0, 0) turned by an angle in degrees about y.
    protected static Vector3 Turned(double d, double angle)
    {
        double rad = angle * Math.PI / 180;
        return new Vector3((float)(d * Math.Cos(rad)), 0, (float)(-d * Math.Sin(rad)));
    }

    // The forward axis after a turn by an angle in degrees about y.
    protected static Vector3 Spun(double angle) { return Turned(1, angle - 90); }

    protected static void Near(Vector3 expected, Vector3 actual, double tolerance = 2e-3)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance,
            string.Format("expected ({0}, {1}, {2}), got ({3}, {4}, {5})", expected.x, expected.y, expected.z, actual.x, actual.y, actual.z));
    }
}

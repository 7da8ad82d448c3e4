// The start. Unity would load the main solar-system scene and run it; scenes are not written, so
// this does the host's part: it makes the scene's objects with the project's scripts on them,
// holds an open hand over the Leap Motion device and runs frames in real time, printing once a
// second where the planets and the camera are and what the distance readout says.
using System;
using System.Diagnostics;
using System.Threading;
using Leap;
using UnityEngine;
using UnityEngine.UI;

GameObject sun = new GameObject("Sun");
sun.transform.localScale = new Vector3(100, 100, 100);
GameObject earth = new GameObject("Earth", typeof(EarthMovement));
new GameObject("EarthAtmosphere", typeof(EarthAtmospahreMovement));
GameObject venus = new GameObject("Venus", typeof(VenusMovement));
GameObject jupiter = new GameObject("Jupiter");
jupiter.transform.position = new Vector3((float)GlobalParameter.GlobalParameters.distance_jupiter, 0, 0);
jupiter.transform.localScale = new Vector3(10, 10, 10);
GameObject europa = new GameObject("Europa", typeof(EuropaMovement));
europa.GetComponent<EuropaMovement>().planet = jupiter.transform;
GameObject callisto = new GameObject("Callisto", typeof(CallistoMovement));
callisto.GetComponent<CallistoMovement>().planet = jupiter.transform;
GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(MovingCameraByLeap));
camera.transform.position = new Vector3(0, 100, -1500);
GameObject distance = new GameObject("Distance", typeof(RectTransform), typeof(Text), typeof(ChangeText));
distance.GetComponent<ChangeText>().cam = camera.GetComponent<Camera>();
distance.GetComponent<ChangeText>().sun = sun.transform;

// An open hand 20 cm above the device, a little to the right and away from the user: the camera
// turns right, climbs and moves forward.
Hand hand = new Hand(1, new Vector(20, 200, -30), true, true, true, true, true);
Stopwatch clock = Stopwatch.StartNew();
for (int second = 1; second <= 5; second++)
{
    while (clock.ElapsedMilliseconds < second * 1000)
    {
        Device.Push(new Frame(new[] { hand }));
        PlayerLoop.RunFrame();
        Thread.Sleep(20);
    }
    Console.WriteLine("{0} s  Earth {1}  Venus {2}  Europa {3}  Callisto {4}", second, Show(earth), Show(venus), Show(europa), Show(callisto));
    Console.WriteLine("     camera {0}  facing {1}  distance {2}", Show(camera), Show(camera.transform.forward), distance.GetComponent<Text>().text);
}

static string Show(object o)
{
    Vector3 v = o is GameObject g ? g.transform.position : (Vector3)o;
    return string.Format("({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
}

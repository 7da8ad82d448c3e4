// A stand-in for the Unity engine: the frame loop, time, screen, input, cameras, physics rays,
// GUI and the application. Nothing is drawn; what a frame's GUI shows is kept in GUI.drawn.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's part of the engine: run one frame, or start again from an empty scene.
    public static class PlayerLoop
    {
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        private static GameObject pressed;

        /// <summary>
        /// One frame calls Start on new live behaviours, then mouse events, FixedUpdate, Update,
        /// due Invoke calls, LateUpdate and OnGUI, each once per behaviour. Unity may run
        /// FixedUpdate zero or several times in a frame and calls OnGUI once per GUI event, so
        /// often more than once.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => IsLive(b) && started.Add(b)))
            {
                Call(b, "Start");
            }
            SendMouseEvents();
            Send(behaviours, "FixedUpdate");
            Send(behaviours, "Update");
            foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(due);
                Call(due.Item1, due.Item2);
            }
            Send(behaviours, "LateUpdate");
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in behaviours.Where(IsLive))
            {
                GUI.depth = 0;
                GUI.matrix = Matrix4x4.identity;
                Call(b, "OnGUI");
            }
            Input.EndFrame();
            // The clock moves on by the fixed step however much real time has passed, unlike
            // Unity, whose time and deltaTime follow the real frame time.
            Time.time += Time.deltaTime;
        }

        public static void Clear()
        {
            GameObject.scene.Clear();
            started.Clear();
            invokes.Clear();
            pressed = null;
            Input.Clear();
            GUI.drawn.Clear();
            Time.time = 0;
            Application.loadedLevelName = null;
            Application.quitRequested = false;
            UnityEngine.EventSystems.EventSystem.current = null;
        }

        internal static void Schedule(MonoBehaviour behaviour, string methodName, float time)
        {
            invokes.Add(Tuple.Create(behaviour, methodName, time));
        }

        // A left press over a collider gives its object OnMouseDown; the release, OnMouseUp.
        private static void SendMouseEvents()
        {
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Camera.main != null &&
                Physics.Raycast(Camera.main.ViewportPointToRay(Camera.main.ScreenToViewportPoint(Input.mousePosition)), out hit))
            {
                pressed = hit.transform.gameObject;
                Send(pressed.components.OfType<MonoBehaviour>().ToList(), "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                Send(pressed.components.OfType<MonoBehaviour>().ToList(), "OnMouseUp");
                pressed = null;
            }
        }

        private static bool IsLive(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        private static void Send(List<MonoBehaviour> behaviours, string methodName)
        {
            foreach (MonoBehaviour b in behaviours.Where(IsLive))
            {
                Call(b, methodName);
            }
        }

        private static void Call(MonoBehaviour b, string methodName)
        {
            MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public static class Time
    {
        // Each frame moves the clock on by this fixed step.
        public const float deltaTime = 0.02f;

        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public enum KeyCode { C }

    public enum TouchPhase { Began, Moved }

    // Keys go by Unity's names ("c", "1"); mouse buttons by "mouse 0" and so on. A press or a
    // release lasts one frame as "down" or "up".
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// An axis that was never set gives 0 here; Unity throws an ArgumentException for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString().ToLowerInvariant()); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetMouseButton(int button) { return held.Contains("mouse " + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }
        internal static bool GetMouseButtonUp(int button) { return up.Contains("mouse " + button); }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        public static void SetKey(string name, bool pressed)
        {
            if (pressed ? held.Add(name) : held.Remove(name))
            {
                (pressed ? down : up).Add(name);
            }
        }

        public static void SetMouseButton(int button, bool pressed) { SetKey("mouse " + button, pressed); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Only the name is kept and the current scene stays as it is, unlike Unity, which replaces
        /// the scene; Quit likewise only sets a flag.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }

        public static void Quit() { quitRequested = true; }

        // The renderer is not rebuilt: the picture is a blank PNG of the screen's size.
        public static void CaptureScreenshot(string filename)
        {
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(0), Screen.width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Screen.height);
            header[8] = 8;
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal))
            {
                zlib.Write(new byte[(Screen.width + 1) * Screen.height]);
            }
            using (FileStream file = File.Create(filename))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
                WriteChunk(file, "IHDR", header);
                WriteChunk(file, "IDAT", pixels.ToArray());
                WriteChunk(file, "IEND", new byte[0]);
            }
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            byte[] length = new byte[4], check = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(length, data.Length);
            BinaryPrimitives.WriteUInt32BigEndian(check, ~crc);
            stream.Write(length);
            stream.Write(body);
            stream.Write(check);
        }
    }

    public static class Resources
    {
        // Resources/<path>.prefab beside the program gives an asset game object of that name.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            return File.Exists(file) ? new GameObject(Path.GetFileName(path), false, new Type[0]) : null;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        internal float distance;
    }

    public static class Physics
    {
        // The nearest sphere collider of an active object that the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (SphereCollider sphere in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<SphereCollider>())
            {
                Vector3 s = sphere.transform.lossyScale;
                float radius = sphere.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
                Vector3 toOrigin = ray.origin - sphere.transform.position;
                float b = Vector3.Dot(toOrigin, ray.direction);
                float disc = b * b - Vector3.Dot(toOrigin, toOrigin) + radius * radius;
                // A ray that starts inside a sphere hits it where it leaves, at -b plus the root;
                // Unity's raycasts do not detect a collider that the ray starts inside.
                float distance = disc < 0 ? -1 : -b - Mathf.Sqrt(disc) >= 0 ? -b - Mathf.Sqrt(disc) : -b + Mathf.Sqrt(disc);
                if (distance >= 0 && distance < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = sphere.transform, distance = distance };
                }
            }
            return hitInfo.transform != null;
        }
    }

    // A perspective camera with Unity's default vertical field of view, the screen's aspect and
    // its view along its own z.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The first enabled camera on an active object.
        public static Camera main
        {
            // Unity's Camera.main is the first enabled camera tagged MainCamera; this stub ignores
            // tags and takes any camera.
            get { return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfSize(local.z);
            return new Vector3((0.5f + local.x / half.x / 2) * Screen.width, (0.5f + local.y / half.y / 2) * Screen.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfSize(position.z);
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half.x, (position.y / Screen.height * 2 - 1) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }

        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector2 half = HalfSize(1);
            return new Ray(transform.position, transform.rotation * new Vector3((position.x * 2 - 1) * half.x, (position.y * 2 - 1) * half.y, 1));
        }

        // Half the width and height of the view at a depth.
        private Vector2 HalfSize(float depth)
        {
            float halfHeight = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth;
            return new Vector2(halfHeight * Screen.width / Screen.height, halfHeight);
        }
    }

    public class GUIDraw
    {
        public Rect position;
        public Texture image;
        public string text;
        public int depth;
        public Matrix4x4 matrix;
    }

    public static class GUI
    {
        // What this frame's OnGUI calls drew, in order.
        public static readonly List<GUIDraw> drawn = new List<GUIDraw>();

        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new GUIDraw { position = position, image = image, depth = depth, matrix = matrix }); }

        public static void Label(Rect position, string text) { drawn.Add(new GUIDraw { position = position, text = text, depth = depth, matrix = matrix }); }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) *
                         Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

// A stand-in for the Leap Motion SDK and device. The device keeps the frames that a host puts on
// it; the SDK's objects answer from them. Units are the device's: millimetres, right-handed, y up,
// z toward the user.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Leap
{
    public struct Vector
    {
        public float x, y, z;

        public Vector(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        // The angle above the horizontal of a vector that points away from the user.
        public float Pitch { get { return (float)Math.Atan2(y, -z); } }

        // The angle about z of a vector that points down, as a palm's normal does.
        public float Roll { get { return (float)Math.Atan2(x, -y); } }

        public float AngleTo(Vector other)
        {
            double lengths = Math.Sqrt((x * x + y * y + z * z) * (other.x * other.x + other.y * other.y + other.z * other.z));
            return lengths == 0 ? 0 : (float)Math.Acos(Math.Clamp((x * other.x + y * other.y + z * other.z) / lengths, -1, 1));
        }
    }

    // The device: the frames put on it, newest first (as many as the SDK's history keeps), the
    // gestures that it reports and its settings.
    public static class Device
    {
        internal static readonly List<Frame> frames = new List<Frame>();
        internal static readonly HashSet<Gesture.GestureType> enabledGestures = new HashSet<Gesture.GestureType>();
        internal static readonly Config config = new Config();

        public static void Push(Frame frame)
        {
            frames.Insert(0, frame);
            if (frames.Count > 60)
            {
                frames.RemoveAt(60);
            }
        }

        public static void Clear()
        {
            frames.Clear();
            enabledGestures.Clear();
            config.values.Clear();
        }
    }

    public class Controller
    {
        public Config Config { get { return Device.config; } }

        public Frame Frame() { return Frame(0); }

        // history 0 is the newest frame, 1 the one before; past the history, an invalid frame.
        public Frame Frame(int history) { return history < Device.frames.Count ? Device.frames[history] : new Frame(); }

        public void EnableGesture(Gesture.GestureType type) { Device.enabledGestures.Add(type); }
    }

    public class Config
    {
        internal readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string key, float value)
        {
            values[key] = value;
            return true;
        }

        public bool Save() { return true; }
    }

    public class Frame
    {
        private readonly List<Gesture> gestures;

        public Frame() : this(new Hand[0])
        {
            IsValid = false;
        }

        public Frame(Hand[] hands, params Gesture[] gestures)
        {
            IsValid = true;
            Hands = new HandList(hands);
            Pointables = new PointableList(hands.SelectMany(h => h.Fingers.items));
            this.gestures = gestures.ToList();
        }

        public bool IsValid { get; private set; }
        public HandList Hands { get; private set; }

        // Every hand's fingers, hand by hand, each hand's thumb first.
        public PointableList Pointables { get; private set; }

        public InteractionBox InteractionBox { get { return new InteractionBox(); } }

        // Only the gesture types that a controller enabled are reported.
        public GestureList Gestures() { return new GestureList(gestures.Where(g => Device.enabledGestures.Contains(g.Type))); }

        public Finger Finger(int id) { return Hands.items.SelectMany(h => h.Fingers.items).FirstOrDefault(f => f.Id == id) ?? new Finger(); }
    }

    // The box above the device that hands are tracked in: 240 mm wide and high, 150 mm deep,
    // centred 200 mm above the device.
    public class InteractionBox
    {
        public Vector NormalizePoint(Vector position)
        {
            return new Vector(Normalize(position.x, 0, 240), Normalize(position.y, 200, 240), Normalize(position.z, 0, 150));
        }

        private static float Normalize(float value, float centre, float size) { return Math.Clamp((value - centre) / size + 0.5f, 0, 1); }
    }

    public class Hand
    {
        public Hand() { Fingers = new FingerList(new Finger[0]); }

        public Hand(int id, Vector palmPosition, Vector direction, Vector palmNormal, params Finger[] fingers)
        {
            IsValid = true;
            Id = id;
            PalmPosition = palmPosition;
            Direction = direction;
            PalmNormal = palmNormal;
            Fingers = new FingerList(fingers);
            foreach (Finger finger in fingers)
            {
                finger.Hand = this;
            }
        }

        // A hand held flat, fingers forward, palm down; its five fingers, thumb first, are
        // extended or curled as given, their tips side by side 30 mm apart.
        public Hand(int id, Vector palmPosition, params bool[] extended)
            : this(id, palmPosition, new Vector(0, 0, -1), new Vector(0, -1, 0), Enumerable.Range(0, 5).Select(k =>
                new Finger(id * 10 + k, (Finger.FingerType)k, new Vector(palmPosition.x + (k - 2) * 30, palmPosition.y,
                    palmPosition.z - (extended[k] ? new[] { 50, 80, 90, 85, 70 }[k] : 20)), extended[k])).ToArray())
        {
        }

        public int Id { get; private set; }
        public bool IsValid { get; private set; }
        public Vector PalmPosition { get; set; }
        public Vector Direction { get; set; }
        public Vector PalmNormal { get; set; }
        public FingerList Fingers { get; private set; }
    }

    public class Pointable
    {
        public enum Zone { ZONE_NONE, ZONE_HOVERING, ZONE_TOUCHING }

        public Pointable() { Hand = new Hand(); }

        public int Id { get; protected set; }
        public bool IsValid { get; protected set; }
        public Hand Hand { get; internal set; }
        public bool IsExtended { get; set; }
        public Vector TipPosition { get; set; }
        public Vector TipVelocity { get; set; }
        public Vector Direction { get; set; }

        // The device here does not shake, so the stabilized tip is the tip.
        public Vector StabilizedTipPosition { get { return TipPosition; } }

        // +1 hovering far from the touch plane, 0 on it, -1 deep through it.
        public float TouchDistance { get; set; } = 1;

        public Zone TouchZone
        {
            get { return TouchDistance <= 0 ? Zone.ZONE_TOUCHING : TouchDistance < 1 ? Zone.ZONE_HOVERING : Zone.ZONE_NONE; }
        }
    }

    public class Finger : Pointable
    {
        public enum FingerType { TYPE_THUMB, TYPE_INDEX, TYPE_MIDDLE, TYPE_RING, TYPE_PINKY }

        private readonly FingerType type;

        public Finger() { }

        public Finger(int id, FingerType type, Vector tipPosition, bool extended)
        {
            IsValid = true;
            Id = id;
            this.type = type;
            TipPosition = tipPosition;
            IsExtended = extended;
            Direction = new Vector(0, 0, -1);
        }

        public FingerType Type() { return type; }
    }

    public class Gesture
    {
        public enum GestureType { TYPE_INVALID, TYPE_SWIPE, TYPE_CIRCLE }

        public GestureType Type { get; protected set; }
    }

    public class CircleGesture : Gesture
    {
        // A clockwise circle, seen from the finger, has its normal along the finger.
        public CircleGesture(Vector normal)
        {
            Type = GestureType.TYPE_CIRCLE;
            Normal = normal;
        }

        public CircleGesture(Gesture gesture) : this(gesture is CircleGesture ? ((CircleGesture)gesture).Normal : new Vector())
        {
            Type = gesture.Type;
        }

        public Vector Normal { get; private set; }
    }

    public class SwipeGesture : Gesture
    {
        public SwipeGesture(Vector direction)
        {
            Type = GestureType.TYPE_SWIPE;
            Direction = direction;
        }

        public SwipeGesture(Gesture gesture) : this(gesture is SwipeGesture ? ((SwipeGesture)gesture).Direction : new Vector())
        {
            Type = gesture.Type;
        }

        public Vector Direction { get; private set; }
    }

    // The SDK's lists: an index past the end gives an invalid object, never null.
    public class LeapList<T> where T : new()
    {
        internal readonly List<T> items;

        internal LeapList(IEnumerable<T> items) { this.items = items.ToList(); }

        public int Count { get { return items.Count; } }

        public T this[int index] { get { return index >= 0 && index < items.Count ? items[index] : new T(); } }

        // The item with the least key; for an empty list, an invalid object.
        protected T Least(Func<T, float> key) { return items.Count == 0 ? new T() : items.OrderBy(key).First(); }
    }

    public class HandList : LeapList<Hand>
    {
        internal HandList(IEnumerable<Hand> hands) : base(hands) { }

        public Hand Frontmost { get { return Least(h => h.PalmPosition.z); } }
    }

    public class FingerList : LeapList<Finger>
    {
        internal FingerList(IEnumerable<Finger> fingers) : base(fingers) { }

        public FingerList Extended() { return new FingerList(items.Where(f => f.IsExtended)); }

        public Finger Frontmost { get { return Least(f => f.TipPosition.z); } }
        public Finger Leftmost { get { return Least(f => f.TipPosition.x); } }
    }

    public class PointableList : LeapList<Pointable>
    {
        internal PointableList(IEnumerable<Pointable> pointables) : base(pointables) { }

        public PointableList Extended() { return new PointableList(items.Where(p => p.IsExtended)); }

        public Pointable Frontmost { get { return Least(p => p.TipPosition.z); } }
    }

    public class GestureList : LeapList<Gesture>
    {
        internal GestureList(IEnumerable<Gesture> gestures) : base(gestures) { }
    }
}

// The SDK's extension methods that turn the device's vectors into Unity's: z flipped, and scaled
// from millimetres to the scene's units.
public static class UnityVectorExtension
{
    public static UnityEngine.Vector3 ToUnity(this Leap.Vector v) { return new UnityEngine.Vector3(v.x, v.y, -v.z); }

    public static UnityEngine.Vector3 ToUnityScaled(this Leap.Vector v) { return ToUnity(v) * 0.02f; }
}

// A stand-in for the Unity engine: the components that the scripts set and read. They keep what
// is set on them; nothing is drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string name, Vector4 value) { vectors[name] = value; }

        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 value) ? value : new Vector4(); }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
    }

    public class LineRenderer : Renderer
    {
        private readonly Vector3[] positions = new Vector3[2];

        public float startWidth { get; private set; }
        public float endWidth { get; private set; }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public Vector3 GetPosition(int index) { return positions[index]; }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public class LensFlare : Behaviour
    {
        public float brightness { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }

    // The collider that Physics.Raycast hits: a sphere of this radius, scaled with its object.
    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }
}

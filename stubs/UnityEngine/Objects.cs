// A stand-in for the Unity engine: objects, components and transforms, and the scene that holds
// them. A host builds a scene with new GameObject(...) and AddComponent, as a scene file would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object is false too.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        // A copy of a game object, placed in the scene; its components are not copied.
        public static Object Instantiate(Object original)
        {
            // The cast throws for a component, where Unity clones the component's game object and
            // returns the copy's component; activeSelf is not copied either, though Unity keeps
            // it.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            return copy;
        }
    }

    public class GameObject : Object
    {
        // The scene: every game object made with new, in the order made.
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components) : this(name, true, components) { }

        // An asset (inScene false) is kept out of the scene, as Resources gives it.
        internal GameObject(string name, bool inScene, Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (Type type in types.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
            if (inScene)
            {
                scene.Add(this);
            }
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable is called here, where Unity calls them as the component is
            // added.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return scene.Find(g => g.name == name && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Unity calls a behaviour's Start, FixedUpdate, Update, LateUpdate, OnGUI, OnMouseDown and
    // OnMouseUp by name; here PlayerLoop.RunFrame does.
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { PlayerLoop.Schedule(this, methodName, Time.time + time); }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set
            {
                localPosition = parentTransform == null ? value : Vector3.Scale(Inverse(parentTransform.lossyScale),
                    Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position));
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        // A new parent keeps the child where it is in the world.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                // localScale is left as it was, so under a scaled parent the world scale changes;
                // Unity's parent setter adjusts localScale to keep it.
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        private Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

        private static Vector3 Inverse(Vector3 scale) { return new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z); }
    }

    // A UI element's transform: anchoredPosition is its local x and y; rect is centred on it.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }

    public enum Space { World, Self }
}

// A stand-in for the Unity engine's UI: texts, buttons with their click event, and the event
// system's raycast over the texts on the screen.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    // The scene's event system; the last one added is the current one.
    public class EventSystem : Behaviour
    {
        public EventSystem() { current = this; }

        public static EventSystem current { get; internal set; }

        // Each active UI text whose rectangle, on the screen, holds the pointer's position.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (UI.Text text in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<UI.Text>())
            {
                RectTransform rt = text.transform as RectTransform;
                if (rt != null && text.enabled &&
                    new Rect(rt.rect.x + rt.position.x, rt.rect.y + rt.position.y, rt.rect.width, rt.rect.height).Contains(eventData.position))
                {
                    raycastResults.Add(new RaycastResult { gameObject = text.gameObject });
                }
            }
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

// Stand-in for Unity's UnityEngine.EventSystems: pointer events that the host sends to the object
// it taps or drags, handled by the first object up the hierarchy that takes them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public int pointerId { get; set; } = -1;
        public bool dragging { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public class UIBehaviour : MonoBehaviour
    {
    }

    /// <summary>
    /// Unity's EventTriggerType also has enter, exit, drag, drop, scroll, select and other values;
    /// this stub keeps only these three, so EventTrigger reacts only to down, up and click.
    /// </summary>
    public enum EventTriggerType
    {
        PointerDown,
        PointerUp,
        PointerClick
    }

    /// <summary>
    /// Calls what the scene wired to each pointer event of its object.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        /// <summary>
        /// Unity's TriggerEvent is a UnityEvent&lt;BaseEventData&gt; whose listeners receive the
        /// event data; here it takes no argument, so the event data is dropped.
        /// </summary>
        [Serializable]
        public class TriggerEvent : UnityEvent
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        private void Execute(EventTriggerType id)
        {
            foreach (var entry in triggers)
            {
                if (entry.eventID == id)
                {
                    entry.callback.Invoke();
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown);

        public void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp);

        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick);
    }

    public static class ExecuteEvents
    {
        /// <summary>
        /// The first object from target up through its parents with an enabled handler of type T
        /// gets the event; returns that object, or null.
        /// </summary>
        public static GameObject ExecuteHierarchy<T>(GameObject target, Action<T> functor) where T : IEventSystemHandler
        {
            for (var t = target != null ? target.transform : null; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (var handler in t.gameObject.GetComponents<T>())
                {
                    if (handler is Behaviour b && !b.isActiveAndEnabled)
                    {
                        continue;
                    }
                    handled = true;
                    try
                    {
                        functor(handler);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                }
                if (handled)
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }
}

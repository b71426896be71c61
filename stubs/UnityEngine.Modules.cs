// Stand-in for Unity's scene loading, UI text, analytics service and event system
// (UnityEngine.SceneManagement, UnityEngine.UI, UnityEngine.Analytics, UnityEngine.EventSystems).
// Only the members the game's scripts call; the analytics service is not rebuilt: it records and
// prints each event. EventSystem.Drag is the host's pointer, as the engine's input module drives it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Font font { get; set; }
        public string text { get; set; }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
    }

    public static class AnalyticsEvent
    {
        /// <summary>Every event sent, for the host to read.</summary>
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
        {
            Sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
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

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        /// <summary>Screen position of the pointer.</summary>
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void Awake()
        {
            current = this;
        }

        /// <summary>
        /// The active objects whose RectTransform area holds the position, front-most first: a later
        /// sibling, and a child, draws over what comes before it.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            List<RaycastResult> drawn = new List<RaycastResult>();
            foreach (GameObject go in EngineHost.objects.Where(go => go.transform.parent == null).ToList())
                Collect(go.transform, eventData.position, drawn);
            drawn.Reverse();
            raycastResults.AddRange(drawn);
        }

        static void Collect(Transform transform, Vector2 point, List<RaycastResult> drawn)
        {
            if (!transform.gameObject.activeSelf)
                return;
            if (transform is RectTransform rect && rect.Contains(point))
                drawn.Add(new RaycastResult { gameObject = transform.gameObject });
            for (int i = 0; i < transform.childCount; i++)
                Collect(transform.GetChild(i), point, drawn);
        }

        /// <summary>
        /// For the host: a pointer drag from one screen point to another. The drag handler under the
        /// start point (or its nearest parent's) gets OnBeginDrag, OnDrag along the way and OnEndDrag,
        /// with Input.mousePosition moved along.
        /// </summary>
        public void Drag(Vector3 from, Vector3 to)
        {
            PointerEventData eventData = new PointerEventData(this);
            List<RaycastResult> hits = new List<RaycastResult>();
            Point(eventData, from);
            RaycastAll(eventData, hits);
            IDragHandler handler = hits.Select(hit => hit.gameObject.transform.GetComponentInParent<IDragHandler>()).FirstOrDefault(found => found != null);
            if (handler == null)
                return;
            ((IBeginDragHandler)handler).OnBeginDrag(eventData);
            for (int step = 1; step <= 4; step++)
            {
                Point(eventData, from + (to - from) * (step / 4f));
                handler.OnDrag(eventData);
            }
            ((IEndDragHandler)handler).OnEndDrag(eventData);
        }

        static void Point(PointerEventData eventData, Vector3 position)
        {
            Input.mousePosition = position;
            eventData.position = position;
        }
    }
}

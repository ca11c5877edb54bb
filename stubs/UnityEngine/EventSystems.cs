// Stand-in for Unity's UnityEngine.EventSystems: the event system, pointer events and raycast results.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        /// <summary>Screen position of the pointer, in pixels.</summary>
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

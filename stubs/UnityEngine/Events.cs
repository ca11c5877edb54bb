// Stand-in for Unity's UnityEngine.Events: UnityEvent and UnityAction (persistent listeners are the scene's, none here).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        /// <summary>Calls the listeners in the order they were added.</summary>
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

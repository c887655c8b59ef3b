// Stand-in for the Unity engine: UI components and their click events. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// Persistent listeners ("Component.Method", from a prefab) call that method on the nearest such
    /// component in the owner's parents; then the listeners added by code are called.
    /// </summary>
    public class UnityEvent
    {
        internal Component owner;
        internal List<string> persistent = new List<string>();
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);

        public void Invoke()
        {
            foreach (var call in persistent.Select(p => p.Split('.')))
                for (var t = owner.transform; t != null; t = t.parent)
                {
                    var target = t.gameObject.components.FirstOrDefault(c => c.GetType().Name == call[0]);
                    if (target is null) continue;
                    Engine.Call(target, call[1]);
                    break;
                }
            calls.ToList().ForEach(c => c());
        }

        internal UnityEvent Clone(Component newOwner) => new UnityEvent { owner = newOwner, persistent = persistent };
    }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

// Stands in for the Unity engine's UI: texts, images and buttons, plainly.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// Nothing clicks this stub's button; Program invokes onClick directly.
    /// </summary>
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

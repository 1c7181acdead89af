// Stand-in for the Unity engine's UI widgets, not Unity's code. Nothing is drawn: the host reads them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        float current;
        public float maxValue = 1f;
        /// <summary>
        /// Unlike Unity's Slider, changing maxValue here does not re-clamp value, and the lower
        /// bound is always 0.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, 0, maxValue); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

// Stand-in for the Unity engine's UI and events: images, texts, buttons, sliders and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }

        /// <summary>
        /// Does nothing in this stub, whereas Unity resizes the image to its sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1;

        public float value { get { return current; } set { current = System.Math.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

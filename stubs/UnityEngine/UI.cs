// Stand-in for the Unity engine's UI: the values that the scripts set and read, with the clamping
// that the engine applies. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite overrideSprite;
        public Color color = Color.white;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        float current;
        float max = 1;
        /// <summary>
        /// minValue is a plain field here, so raising it leaves value unclamped, while Unity's
        /// Slider clamps value again when minValue changes.
        /// </summary>
        public float minValue;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, max);
        }
    }

    public class Scrollbar : Behaviour
    {
        float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, 0, 1);
        }
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}

// Stands in for Unity's UI controls and their events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T>
    {
        Action<T> listeners;
        public void AddListener(Action<T> call) => listeners += call;
        public void Invoke(T value) => listeners?.Invoke(value);

        // a control's value: the listeners hear of it when it changes
        internal void Change(ref T current, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(current, value))
            {
                current = value;
                Invoke(value);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Text : Component
    {
        public string text;
        public Color color = Color.white;
        public TextAnchor alignment;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public ColorBlock colors;
    }

    public class Scrollbar : Component
    {
        public float value;
    }

    public class CanvasScaler : Component
    {
        public Vector2 referenceResolution;
    }

    public class InputField : Component
    {
        string current = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public ColorBlock colors;

        public string text
        {
            get => current;
            set => onValueChanged.Change(ref current, value);
        }
    }

    public class Dropdown : Component
    {
        int current;
        public List<string> options = new List<string>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public void AddOptions(List<string> names) => options.AddRange(names);

        public int value
        {
            get => current;
            // Any index is stored as given, whereas Unity clamps it to the range of the options.
            set => onValueChanged.Change(ref current, value);
        }
    }
}

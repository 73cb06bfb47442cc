// Stand-in for the engine's UI components (UnityEngine.UI): they hold their values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Color color = Color.white; }

    public class Slider : Behaviour
    {
        float v;
        public readonly SliderEvent onValueChanged = new SliderEvent();

        // A new value, kept within 0..1, is passed to the listeners.
        public float value
        {
            get => v;
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (value == v) return;
                v = value;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class SliderEvent
    {
        readonly List<Action<float>> listeners = new List<Action<float>>();
        public void AddListener(Action<float> listener) => listeners.Add(listener);
        public void Invoke(float value) { foreach (var l in listeners) l(value); }
    }
}

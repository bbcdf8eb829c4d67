// Plain stand-in for Unity's UI package (UnityEngine.UI): the Toggle that the settings screen reads and
// sets. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Toggle : Component
    {
        bool on = true;
        public readonly ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>
        /// A change runs the listeners.
        /// </summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.ForEach(listener => listener(value));
                }
            }
        }

        public class ToggleEvent : List<Action<bool>>
        {
            public void AddListener(Action<bool> call) => Add(call);
        }
    }
}

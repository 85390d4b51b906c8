// Stand-in for the game engine's built-in components (namespaces UnityEngine and UnityEngine.UI):
// Animator, AudioSource, SpriteRenderer, BoxCollider2D, Sprite, Text, Image and Toggle. They keep
// the state the scripts set and read; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Parameters and the state of each layer; Play is the host's animation part.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        [NonSerialized] readonly Dictionary<int, string> states = new Dictionary<int, string>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }

        public void Play(string stateName, int layer) { states[layer] = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(states.TryGetValue(layerIndex, out string state) ? state : "");
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) { return state == name; }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        [NonSerialized] bool playing;

        /// <summary>Clamped to 0..1.</summary>
        public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class BoxCollider2D : Behaviour { }

    /// <summary>A blank sprite: there is no art.</summary>
    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    /// <summary>A change of isOn calls the listeners added to onValueChanged.</summary>
    public class Toggle : Behaviour
    {
        bool value = true;
        [NonSerialized] public readonly ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }

        public class ToggleEvent
        {
            readonly List<Action<bool>> listeners = new List<Action<bool>>();

            public void AddListener(Action<bool> listener) { listeners.Add(listener); }

            internal void Invoke(bool value) { foreach (Action<bool> listener in listeners) listener(value); }
        }
    }
}

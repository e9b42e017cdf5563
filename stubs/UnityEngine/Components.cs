// Stands in for the Unity engine, which can't run here: the components and assets that this
// project's scripts use (sound, animation, rendering, navigation, UI), holding only what they read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        float sounds_until;
        public bool isPlaying => Time.unscaledTime < sounds_until;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            sounds_until = Math.Max(sounds_until, Time.unscaledTime + clip.length);
            Console.WriteLine($"sound: {gameObject.name} plays {clip.name} at volume {volumeScale:0.00}");
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new();
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// A trigger stays true here because nothing consumes it, and any name is accepted, unlike
        /// Unity, where a transition resets the trigger it uses and an undefined parameter only
        /// logs a warning.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float length, speed = 1;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new();
        public bool isPlaying { get; private set; }
        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
        /// <summary>
        /// isPlaying stays true until Stop, because no clip time passes in this stub, unlike Unity,
        /// where a non-looping clip stops playing when it ends.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) => isPlaying = states.ContainsKey(animation);
        public void Stop() => isPlaying = false;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // Each copy gets a material of its own, so that a fade changes this renderer alone.
        internal override Component Clone()
        {
            var copy = (Renderer)base.Clone();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public bool isStopped;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}

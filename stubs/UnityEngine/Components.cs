// Stand-in for the Unity engine's built-in components and attributes (Animator, AudioSource,
// AudioClip, SpriteRenderer, Sprite, Collider2D, Rigidbody2D, Camera). No renderer, sound or
// physics here: each keeps what it was told.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();
        public float speed = 1f;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) => triggers.Add(name);

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Animator)base.CloneFor(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            copy.triggers = new List<string>(triggers);
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        float playedAt = float.NaN;

        public void Play() => playedAt = Engine.realTime;

        public bool isPlaying => clip != null && Engine.realTime - playedAt < clip.length;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Collider2D : Component
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public class Camera : Component
    {
        // The host's camera maps a screen point to the same world point.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class SerializeField : Attribute
    {
    }
}

// A stand-in for the Unity engine: only what ChangeCard and the example call. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials;
    }

    public class Material
    {
        public Texture2D mainTexture;
    }

    public class Texture2D
    {
        public string name;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    // A sound lasts one second of game time.
    public class AudioSource : Component
    {
        public float pitch = 1;
        float end;
        public bool isPlaying => Time.time < end;

        public void Play()
        {
            // Pitch is ignored: play always lasts one second, while in Unity pitch changes
            // playback speed and so the length.
            end = Time.time + 1;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        internal static string[] held = { }, before = { };

        public static bool GetButton(string name)
        {
            return held.Contains(name);
        }

        public static bool GetButtonDown(string name)
        {
            return held.Contains(name) && !before.Contains(name);
        }
    }

    public static class Time
    {
        public static float time;
    }

    public class WaitForSeconds
    {
        internal float end;

        public WaitForSeconds(float seconds)
        {
            end = Time.time + seconds;
        }
    }

    // Unity's player loop: Start once, then per frame the time, Update and the coroutines that are due.
    public class PlayerLoop
    {
        MonoBehaviour behaviour;

        public PlayerLoop(MonoBehaviour behaviour)
        {
            this.behaviour = behaviour;
            Call("Start");
        }

        public void Frame(float seconds, string[] buttons)
        {
            Input.before = Input.held;
            Input.held = buttons;
            Time.time += seconds;
            Call("Update");
            // Every yielded value is cast to WaitForSeconds, so yielding null or any other
            // instruction throws here, while Unity accepts them.
            behaviour.routines.RemoveAll(routine => Time.time >= ((WaitForSeconds)routine.Current).end && !routine.MoveNext());
        }

        void Call(string method)
        {
            // Only non-public methods are found, so a public or missing Start or Update throws
            // here, while Unity calls either and skips a missing one.
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);
        }
    }
}

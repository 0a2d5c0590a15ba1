// Stand-in for the Unity engine (UnityEngine), which no registry serves and which is not rebuilt here:
// just the members that the scripts in src/ call, and what example/ needs to build a scene. There are
// no frames, no rendering and no sound device; SendMessage, PlayerPrefs and Random do their real work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public string tag { get; set; }
        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the parameterless method of that name, public or not, on every component of this object.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.ToList())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method == null) continue;
                received = true;
                method.Invoke(component, null);
            }
            if (!received) Console.Error.WriteLine($"SendMessage {methodName}: no component of {name} has it");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    // Named placeholders: the game has no art or audio here.
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // No sound device: each call writes one line to standard output instead.
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[sound] {clip?.name}");

        public void Stop() => Console.WriteLine("[sound] stopped");
    }

    // Kept in PlayerPrefs.txt in the working directory, one KEY=value a line, written at each SetInt.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2))
                .ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Load().TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(pair => $"{pair.Key}={pair.Value}"));
        }
    }

    public static class Random
    {
        // min included, max not.
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }
}

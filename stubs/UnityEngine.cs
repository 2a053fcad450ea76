// Stand-in for the Unity engine, which can't be had here: what AdManager calls, one scene, and
// MonoBehaviour.PlayFrame to play one frame of Unity's loop. In a Unity project the real engine takes its place.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(GameObject obj) { obj.destroyed = true; }
        // The stand-in loads no other scene.
        public static void DontDestroyOnLoad(GameObject target) { }
    }

    public class GameObject
    {
        internal bool destroyed;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            MonoBehaviour.scene.Add(component);
            component.Send("Awake");
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        internal static readonly List<MonoBehaviour> scene = new List<MonoBehaviour>();
        bool started;

        public GameObject gameObject { get; internal set; }
        public static void print(object message) { Debug.Log(message); }

        public static void PlayFrame()
        {
            foreach (var component in scene.ToArray())
            {
                if (component.gameObject.destroyed) continue;
                if (!component.started) component.Send("Start");
                component.started = true;
                component.Send("Update");
            }
        }

        internal void Send(string message) { GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}

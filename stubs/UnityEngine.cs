// Stand-in for the Unity engine, not the engine: only what src/AdsCotroller.cs, the example and
// the tests call. Whoever runs the frames sets Time.deltaTime and sends the messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        bool destroyed;

        public static void Destroy(Object obj)
        {
            // Takes effect at once here; Unity delays destruction until after the current Update
            // loop, so == null turns true only then.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }

        /// <summary>
        /// Does nothing in this stub; Unity keeps the object across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine(gameObject.name + ": trigger " + name);
        }
    }

    public class GameObject : Object
    {
        static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Unity throws for an undefined tag; here it gives null.
            return all.Find(gameObject => gameObject != null && gameObject.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        public void SendMessage(string methodName)
        {
            components.ForEach(component => Call(component, methodName));
        }

        static void Call(Component component, string methodName)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

// Stand-in for the Unity engine, which is not rebuilt here: objects, components and the calls the
// game's scripts make on them. Engine.cs runs their lifecycle for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || ((a is null || a.destroyed) && (b is null || b.destroyed));
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// A Component argument throws InvalidCastException in this stub, whereas Unity clones that
        /// component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original); }

        /// <summary>
        /// Destroying a component removes its whole GameObject in this stub, whereas Unity's
        /// Destroy removes only that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject ?? ((Component)obj).gameObject); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject gives an empty array in this
            // stub, unlike Unity.
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(type.IsInstanceOfType).ToArray();
        }

        public static void DontDestroyOnLoad(Object obj) { Engine.kept.Add(obj as GameObject ?? ((Component)obj).gameObject); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Only the flag changes in this stub, whereas Unity also calls OnEnable or OnDisable on
        /// the object's behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the method of that name, with the value or without, on every component.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (!Engine.Call(component, methodName, value)) Engine.Call(component, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

        internal Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield now, the rest as Engine.Frame reaches it.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.time + time, method = methodName });
        }
    }

    public class ScriptableObject : Object { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

// Stand-in for the Unity engine's player loop, which is not rebuilt here. The host (example/)
// registers the scenes and prefabs, sets Input and Screen, and steps frames on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public float due;
            public string method;
            public IEnumerator routine;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Component> pendingAwake;
        internal static string nextScene;

        /// <summary>Seconds on the simulated clock.</summary>
        public static float time;
        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool quit;
        /// <summary>The name of the scene that was loaded last.</summary>
        public static string scene;

        /// <summary>A new, empty world whose PlayerPrefs live in prefsFile.</summary>
        public static void Reset(string prefsFile)
        {
            foreach (GameObject obj in objects.ToArray()) Destroy(obj);
            kept.Clear();
            prefabs.Clear();
            timers.Clear();
            scenes.Clear();
            time = 0;
            quit = false;
            scene = nextScene = null;
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Registers the scene that Application.LoadLevel(name) builds.</summary>
        public static void Scene(string name, Action build) { scenes[name] = build; }

        /// <summary>Runs build, then Awake on every component it made that is in the world.</summary>
        public static void Build(Action build)
        {
            List<Component> outer = pendingAwake;
            pendingAwake = new List<Component>();
            build();
            List<Component> made = pendingAwake;
            pendingAwake = outer;
            foreach (Component component in made)
            {
                if (objects.Contains(component.gameObject)) Awake(component);
            }
        }

        /// <summary>Takes obj out of the world as a prefab, which Resources.Load finds by its name.</summary>
        public static void Prefab(GameObject obj)
        {
            objects.Remove(obj);
            prefabs[obj.name] = obj;
        }

        /// <summary>One frame: Start, then Update on active objects, then due Invokes and coroutines,
        /// then a pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            foreach (MonoBehaviour behaviour in Active())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                if (Call(behaviour, "Start") is IEnumerator routine) Step(behaviour, routine);
            }
            foreach (MonoBehaviour behaviour in Active()) Call(behaviour, "Update");

            foreach (Timer timer in timers.ToArray())
            {
                if (timer.due > time || !timers.Remove(timer) || timer.owner.destroyed) continue;
                if (timer.routine != null) Step(timer.owner, timer.routine);
                else Call(timer.owner, timer.method);
            }

            if (nextScene != null)
            {
                foreach (GameObject obj in objects.ToArray()) if (!kept.Contains(Root(obj))) Destroy(obj);
                scene = nextScene;
                nextScene = null;
                Build(scenes[scene]);
            }
            Input.mouseButtonUp = false;
            Input.keyDown = KeyCode.None;
        }

        static IEnumerable<MonoBehaviour> Active()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy && !o.destroyed)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.destroyed);
        }

        static GameObject Root(GameObject obj)
        {
            return obj.transform.parent is null ? obj : Root(obj.transform.parent.gameObject);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            timers.Add(new Timer { owner = owner, due = time + wait, routine = routine });
        }

        internal static void Awake(Component component)
        {
            if (pendingAwake != null) pendingAwake.Add(component);
            else Call(component, "Awake");
        }

        internal static void Destroy(GameObject obj)
        {
            foreach (GameObject child in objects.Where(o => o.transform.parent == obj.transform).ToArray()) Destroy(child);
            foreach (Component component in obj.components)
            {
                Call(component, "OnDestroy");
                component.destroyed = true;
            }
            obj.destroyed = true;
            objects.Remove(obj);
        }

        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance)
            {
                [original] = copy, [original.transform] = copy.transform
            };
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            // A copied field that pointed at the original or one of its components points at the copy.
            foreach (Component clone in copy.components.Skip(1))
            {
                for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(clone);
                        if (value != null && map.TryGetValue(value, out object mapped)) field.SetValue(clone, mapped);
                    }
                }
            }
            foreach (Component clone in copy.components.Skip(1).ToArray()) Awake(clone);
            return copy;
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        static MethodInfo Find(Type type, string name, bool withValue)
        {
            if (methods.TryGetValue((type, name, withValue), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withValue ? 1 : 0));
            }
            return methods[(type, name, withValue)] = found;
        }

        /// <summary>Calls the method of that name without a parameter, whatever its visibility, and
        /// returns what it returns.</summary>
        internal static object Call(Component target, string name)
        {
            MethodInfo method = Find(target.GetType(), name, false);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Calls the one-parameter method of that name with value; false where there is none.</summary>
        internal static bool Call(Component target, string name, object value)
        {
            MethodInfo method = value == null ? null : Find(target.GetType(), name, true);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null);
            return method != null;
        }
    }
}

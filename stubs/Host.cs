// The host's part, not Unity API: the frame loop that calls the scripts' messages in the engine's
// order, the input and clicks the host gives, the contacts it delivers, the scene loads, and what the
// scripts asked of the platform (quit, a page to open, what the GUI drew), kept for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Scene builders by name: a load builds the scene of that name, if there is one.
        /// </summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene = "";
        public static bool quit;
        public static string url;
        public static List<string> labels = new List<string>();
        public static List<string> buttons = new List<string>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static int frame;
        internal static float realtime;
        internal static string load;
        internal static Dictionary<string, int> pressed = new Dictionary<string, int>();
        internal static Dictionary<string, int> released = new Dictionary<string, int>();
        internal static List<string> clicks = new List<string>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static List<Routine> routines = new List<Routine>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float until;
            public float realUntil;
            public int after;
        }

        /// <summary>
        /// Runs one frame of the given length: Awake and Start, Update, due coroutines and Invokes,
        /// OnGUI, then due Destroys and a scene load asked for in this frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            realtime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour behaviour in all)
            {
                if (!behaviour.awoken && Live(behaviour))
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
            }
            foreach (MonoBehaviour behaviour in all)
            {
                if (behaviour.awoken && !behaviour.started && behaviour.enabled && Live(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!Live(routine.owner))
                {
                    routines.Remove(routine);
                }
                else if (routine.after < frame && Time.time >= routine.until && realtime >= routine.realUntil && !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invocation.owner.destroyed)
                {
                    invokes.Remove(invocation);
                }
                else if (Time.time >= invocation.at)
                {
                    invokes.Remove(invocation);
                    Call(invocation.owner, invocation.method, null);
                }
            }
            labels.Clear();
            buttons.Clear();
            Send("OnGUI");
            foreach (KeyValuePair<Object, float> due in destroys.ToArray())
            {
                if (due.Value <= Time.time)
                {
                    destroys.Remove(due);
                    Remove(due.Key);
                }
            }
            if (load != null)
            {
                string next = load;
                load = null;
                Open(next);
            }
        }

        /// <summary>
        /// Runs frames of the given length until that much unscaled time has passed.
        /// </summary>
        public static void Pass(float seconds, float step)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Frame(step);
            }
        }

        /// <summary>
        /// Clears the scene and builds the one of that name, as a load does at the end of a frame.
        /// </summary>
        public static void Open(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                Remove(go);
            }
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            scene = name;
            Action build;
            if (scenes.TryGetValue(name, out build))
            {
                build();
            }
        }

        /// <summary>
        /// Clears the scene, the clock, the input, the GUI, PlayerPrefs and what the platform kept.
        /// </summary>
        public static void Reset()
        {
            Open("");
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            frame = 0;
            realtime = 0f;
            load = null;
            pressed.Clear();
            released.Clear();
            clicks.Clear();
            labels.Clear();
            buttons.Clear();
            PlayerPrefs.store.Clear();
            AudioListener.volume = 1f;
            quit = false;
            url = null;
        }

        /// <summary>
        /// A GameObject kept out of the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            objects.Remove(go);
            return go;
        }

        /// <summary>
        /// Holds a key (by its KeyCode name) or a button from the next frame on.
        /// </summary>
        public static void Hold(string name)
        {
            pressed[name] = frame + 1;
        }

        public static void Release(string name)
        {
            pressed.Remove(name);
            released[name] = frame + 1;
        }

        /// <summary>
        /// Clicks the GUI button with that text: GUI.Button returns true for it in the next frame.
        /// </summary>
        public static void Click(string text)
        {
            clicks.Add(text);
        }

        /// <summary>
        /// Delivers a trigger message (OnTriggerEnter, OnTriggerStay or OnTriggerExit) to both objects,
        /// each with the other's Collider.
        /// </summary>
        public static void Contact(GameObject a, GameObject b, string message)
        {
            a.SendMessage(message, b.GetComponent<Collider>());
            b.SendMessage(message, a.GetComponent<Collider>());
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body, string name = null)
        {
            Routine routine = new Routine { owner = owner, body = body, name = name };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(routine => routine.owner == owner && routine.name == name);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.until = wait == null ? 0f : Time.time + wait.seconds;
            WaitForSecondsRealtime real = routine.body.Current as WaitForSecondsRealtime;
            routine.realUntil = real == null ? 0f : realtime + real.seconds;
            routine.after = frame;
            return true;
        }

        internal static object Call(MonoBehaviour target, string method, object value)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (info == null)
            {
                return null;
            }
            try
            {
                return info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.enabled && Live(behaviour))
                {
                    Call(behaviour, message, null);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour)
                    {
                        all.Add((MonoBehaviour)component);
                    }
                }
            }
            return all;
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                objects.Remove(go);
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Remove(child.gameObject);
                }
            }
        }
    }
}

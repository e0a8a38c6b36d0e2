// Stand-in for the Unity engine (not Unity's code): the player loop, coroutines, time, input, log and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int frameCount;

        private sealed class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public int Frame;
            public double Due;
        }

        // Unloads the scene: no objects, coroutines, server, held keys or quit request are left.
        public static void Clear()
        {
            Network.Disconnect();
            Objects.Clear();
            routines.Clear();
            Input.ReleaseAll();
            Input.EndFrame();
            Application.QuitRequested = false;
            Time.Now = 0;
            frameCount = 0;
        }

        // One frame of the given length: network messages, Awake, Start, Update, the coroutines, then the keys' frame ends.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.Now += deltaTime;
            Network.Poll();
            foreach (MonoBehaviour script in Scripts().Where(s => !s.Awoken))
            {
                // Awake runs at the start of the first Frame after the object is in Objects, not
                // when it is created as in Unity.
                script.Awoken = true;
                Invoke(script, "Awake", null);
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.Started))
            {
                script.Started = true;
                Invoke(script, "Start", null);
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.enabled && script.Started && script.gameObject.active)
                {
                    Invoke(script, "Update", null);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine) || routine.Frame == frameCount || Time.Now < routine.Due)
                {
                    continue;
                }
                if (!routine.Owner.gameObject.active || !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            Input.EndFrame();
        }

        internal static void Broadcast(string methodName, object value)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                Invoke(script, methodName, value);
            }
        }

        internal static MethodInfo Find(MonoBehaviour script, string methodName)
        {
            return script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        // Calls a script's message as Unity does: private methods too; an exception is logged and play goes on.
        internal static void Invoke(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = Find(script, methodName);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, script, methodName);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { Owner = owner, Steps = steps };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        internal static void StopCoroutine(IEnumerator steps)
        {
            routines.RemoveAll(r => r.Steps == steps);
        }

        private static bool Step(Routine routine)
        {
            try
            {
                if (!routine.Steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log(e, routine.Owner, "coroutine");
                return false;
            }
            routine.Frame = frameCount;
            routine.Due = routine.Steps.Current is WaitForSeconds wait ? Time.Now + wait.Seconds : 0;
            return true;
        }

        private static List<MonoBehaviour> Scripts()
        {
            return Objects.Where(o => o.active).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Log(Exception e, MonoBehaviour script, string where)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + "." + where + ")");
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public static class Time
    {
        internal static double Now;

        /// <summary>
        /// Set only by Frame to the length passed in, not measured from the clock as in Unity.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        A, E, Q, W, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
        Comma, Period, Quote, RightBracket, F5, LeftShift, LeftControl
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            // Keys come only from Hold, Release and ReleaseAll here; Unity reads the real input
            // devices.
            return held.Contains(key);
        }

        // True only in the frame the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldLastFrame.Contains(key);
        }

        internal static void EndFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }

        public static void Hold(KeyCode key)
        {
            held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static void ReleaseAll()
        {
            held.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, unlike Unity, which writes to its own console and log.
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool QuitRequested { get; internal set; }

        public static void Quit()
        {
            // Only sets a flag and play goes on, unlike a Unity player, which closes.
            QuitRequested = true;
        }
    }
}

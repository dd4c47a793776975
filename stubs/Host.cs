// Stand-in for the Unity player that runs a scene's scripts: it loads a scene from a builder, calls
// Awake, Start, Update and OnGUI, resumes coroutines and clicks buttons by their label, in frames of
// a fixed 1/60 s. An exception in a script is printed and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const int FramesPerSecond = 60;
        // A wait ends on the first frame at its time, give or take the rounding of the sum.
        const float Rounding = 0.001f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();
        static Action builder;
        internal static int frame;
        internal static string click;
        internal static bool reload;

        public static void Load(Action build)
        {
            builder = build;
            frame = 0;
            Build();
        }

        // The button of that label returns true in the next OnGUI pass, if it is drawn there.
        public static void Click(string label) => click = label;

        public static void Run(float seconds)
        {
            for (var n = (int)Math.Round(seconds * FramesPerSecond); n > 0; n--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            foreach (var behaviour in Active())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            var due = routines.Where(r => r.Value <= Time.realtimeSinceStartup + Rounding).Select(r => r.Key).ToArray();
            foreach (var routine in due)
                StartCoroutine(routine);
            foreach (var behaviour in Active())
                Call(behaviour, "OnGUI");
            click = null;
            if (reload)
            {
                reload = false;
                Build();
            }
        }

        static void Build()
        {
            objects.Clear();
            routines.Clear();
            builder();
        }

        static MonoBehaviour[] Active() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours).ToArray();

        internal static void Call(MonoBehaviour behaviour, string message)
        {
            try
            {
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        // Runs the routine up to its next yield, then keeps it until that wait is over.
        internal static void StartCoroutine(IEnumerator routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            routines[routine] = wait == null ? (float)(frame + 1) / FramesPerSecond : Time.realtimeSinceStartup + wait.seconds;
        }

        internal static void Say(string what) => Console.WriteLine($"{Time.realtimeSinceStartup:0.00} {what}");
    }
}

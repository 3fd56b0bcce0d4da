// Plain stand-in for Unity's player loop: the host runs the frames, each with the behaviours' Start and Update,
// then the coroutines, Invoke calls and Destroy calls that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Experimental.PlayerLoop
{
    public static class Loop
    {
        public static bool running = true;
        static int frame;
        static double time;
        static readonly List<(int frame, double at, MonoBehaviour owner, Action act)> timers = new();

        // A Destroy may fall due in the frame that asks for it; a coroutine or Invoke from the next frame on.
        internal static void Later(MonoBehaviour owner, float seconds, Action act) =>
            timers.Add((owner is null ? frame - 1 : frame, time + seconds, owner, act));

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(owner, routine));
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.Next();
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.gone || !behaviour.gameObject.activeInHierarchy) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
            for (var due = Due(); due.act != null; due = Due())
            {
                timers.Remove(due);
                if (due.owner is null || !due.owner.gone) due.act();
            }
        }

        // Frame times are sums of floats: a wait is due within a microsecond of its time.
        static (int frame, double at, MonoBehaviour owner, Action act) Due() => timers.FirstOrDefault(t => t.frame < frame && t.at <= time + 1e-6);

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (var end = time + seconds - deltaTime / 2; running && time < end;) Frame(deltaTime);
        }

        // A new start: no objects, no timers, nothing held.
        public static void Reset()
        {
            GameObject.all.Clear();
            timers.Clear();
            Input.held.Clear();
            Input.Next();
            Input.Next();
            running = true;
        }
    }
}

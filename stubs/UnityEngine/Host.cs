// Stand-in for Unity's player loop. Not part of Unity's API: the host (the start and the tests)
// calls Frame to advance one frame and Reset to start from an empty world.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public int frame;
            public double due;
        }

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static double time;
        static int frame;

        /// <summary>
        /// One frame of the given seconds: Start for behaviours not started yet, then Update,
        /// LateUpdate, coroutines and Invoke timers, all on scaled time.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb) behaviours.Add(mb);
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.Live && !mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.Live && mb.started) mb.Call("Update");
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.Live && mb.started) mb.Call("LateUpdate");
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!Alive(r.owner)) routines.Remove(r);
                else if (r.frame < frame && Ready(r)) Step(r);
            }
            foreach (Timer t in invokes.ToArray())
            {
                if (!Alive(t.owner)) invokes.Remove(t);
                else if (time >= t.due)
                {
                    invokes.Remove(t);
                    t.owner.Call(t.method);
                }
            }
        }

        /// <summary>Destroys every object, persistent ones too, and empties PlayerPrefs and the clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
            routines.Clear();
            invokes.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            time = 0;
            EventSystem.current.currentSelectedGameObject = null;
            SceneManager.active = "";
        }

        static bool Alive(MonoBehaviour owner)
        {
            return !owner.destroyed && owner.gameObject.activeInHierarchy;
        }

        static bool Ready(Routine r)
        {
            if (r.wait is WaitForSeconds) return time >= r.due;
            if (r.wait is IEnumerator inner) return !inner.MoveNext();
            return true;
        }

        /// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.wait = r.body.Current;
            r.frame = frame;
            r.due = time + ((r.wait as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }
    }
}

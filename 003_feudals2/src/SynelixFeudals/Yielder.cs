using System;
using System.Collections;
using System.Collections.Generic;
using feudals2;
using UnityEngine;

namespace SynelixFeudals
{
    // Runs coroutines on the thread that calls ProcessCoroutines (API, GameWorker and PhpServerData call it each FixedUpdate):
    // StartCoroutine may be called from any thread; each ProcessCoroutines steps every coroutine once, to its next yield.
    // A yielded IEnumerator or YieldInstruction runs in place; WaitForTime waits its milliseconds of engine time;
    // anything else (true, null ...) waits for the next call.
    public class Yielder
    {
        private readonly List<Routine> started = new List<Routine>();
        private readonly List<Routine> running = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            lock (started)
                started.Add(new Routine(routine));
        }

        public void ProcessCoroutines()
        {
            lock (started)
            {
                running.AddRange(started);
                started.Clear();
            }
            foreach (Routine routine in running.ToArray())
                if (!routine.step())
                    running.Remove(routine);
        }

        private class Routine
        {
            private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            private float waitUntil;

            public Routine(IEnumerator routine)
            {
                stack.Push(routine);
            }

            // false when the coroutine has ended
            public bool step()
            {
                if (Time.time < waitUntil)
                    return true;
                while (stack.Count > 0)
                {
                    IEnumerator e = stack.Peek();
                    bool more;
                    try
                    {
                        more = e.MoveNext();
                    }
                    catch (Exception ex)
                    {
                        Log.e("Yielder", "coroutine failed", ex);
                        return false;
                    }
                    if (!more)
                    {
                        stack.Pop();
                        continue;
                    }
                    object current = e.Current;
                    if (current is WaitForTime)
                    {
                        waitUntil = Time.time + 0.001f * ((WaitForTime)current).milliseconds;
                        return true;
                    }
                    if (current is YieldInstruction)
                    {
                        if (((YieldInstruction)current).routine != null)
                            stack.Push(((YieldInstruction)current).routine);
                        continue;
                    }
                    if (current is IEnumerator)
                    {
                        stack.Push((IEnumerator)current);
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }
    }
}

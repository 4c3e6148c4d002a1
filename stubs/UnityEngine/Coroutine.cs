// Stand-in of the Unity engine (UnityEngine): Coroutine, a running IEnumerator of a script, stepped once a frame after Update.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        float waitUntil;
        internal bool done;
        int steppedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void stop() { done = true; stack.Clear(); }

        bool ready()
        {
            if (waitFor is WaitForSeconds) return Time.time >= waitUntil;
            if (waitFor is WWW) return ((WWW)waitFor).isDone;
            if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
            // Any other yield, such as WaitForEndOfFrame, WaitUntil or WaitWhile, counts as ready,
            // so the routine resumes next frame; Unity resumes at the end of the same frame or
            // when the condition holds.
            return true;
        }

        // runs the routine on to its next yield; a nested IEnumerator runs inside it
        internal void step()
        {
            steppedFrame = Time.frameCount;
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); stop(); return; }
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                waitFor = y;
                if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }

        internal static void stepAll()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.stop();
                if (!c.done && c.steppedFrame != Time.frameCount && c.ready()) c.step();
            }
            running.RemoveAll(c => c.done);
        }
    }
}

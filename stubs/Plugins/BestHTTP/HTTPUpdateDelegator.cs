// Replacement of BestHTTP (HTTPUpdateDelegator): the MonoBehaviour whose Update invokes the finished requests' callbacks on the main thread.
using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPUpdateDelegator : MonoBehaviour
    {
        private static readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action>();
        private static HTTPUpdateDelegator instance;

        /// <summary>Makes the delegator's game object on the first call (from the main thread, in Send).</summary>
        internal static void CheckInstance()
        {
            if (instance == null)
                instance = new GameObject("HTTP Update Delegator").AddComponent<HTTPUpdateDelegator>();
        }

        internal static void Enqueue(Action callback)
        {
            finished.Enqueue(callback);
        }

        void Update()
        {
            Action callback;
            while (finished.TryDequeue(out callback))
                callback();
        }
    }
}

/*
 * Keeps pending game events ordered by their finishTime. Events are grouped into one FIFO queue
 * per timestamp inside a sorted dictionary, so Dequeue and Peek return the earliest-timed event
 * first, with ties served in insertion order. Nothing here checks whether that time has arrived
 * yet. Each public operation takes the same lock. Remove and bucket lookup depend on an event's
 * finishTime staying unchanged between Enqueue and Remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace feudals2
{
    public class EventQueue
    {
        private Object lockObj;
        /// <summary>
        /// Keys ascend, so enumeration visits the earliest finishTime first. A bucket may be left
        /// empty after Dequeue takes its last event.
        /// </summary>
        private SortedDictionary<long, Queue<GameEvent>> messageDictionary;

        static volatile EventQueue Instance = null;

        public EventQueue()
        {
            lockObj = new Object();
            messageDictionary = new SortedDictionary<long, Queue<GameEvent>>();
        }

        /// <summary>
        /// Lazily creates the shared instance on the first call; later calls return the same
        /// object.
        /// </summary>
        public static EventQueue instance()
        {
            if (Instance == null)
            {
                Instance = new EventQueue();
            }
            return Instance;
        }

        /// <summary>
        /// Puts object in queue taking into account GameEvent property "finishTime" 
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(GameEvent item)
        {
            lock (lockObj)
            {
                if (item == null)
                {
                    throw new ArgumentNullException();
                }

                Queue<GameEvent> queue;
                if (messageDictionary.ContainsKey(item.finishTime))
                {
                    queue = messageDictionary[item.finishTime];
                }
                else
                {
                    queue = new Queue<GameEvent>();
                    messageDictionary.Add(item.finishTime, queue);
                }

                queue.Enqueue(item);
            }
        }


        public void Remove(GameEvent item)
        {
            lock (lockObj)
            {
                if (item == null)
                {
                    throw new ArgumentNullException();
                }
                if (messageDictionary.ContainsKey(item.finishTime))
                {
                    // Rebuilds the bucket without the item, comparing by reference, and keeps the
                    // order of the remaining events. If the bucket becomes empty, the key is
                    // dropped so Dequeue and Peek do not scan it.
                    Queue<GameEvent> queue = new Queue<GameEvent>(messageDictionary[item.finishTime].Where(e => e != item));
                    if (queue.Count > 0)
                    {
                        messageDictionary[item.finishTime] = queue;
                    }
                    else
                    {
                        messageDictionary.Remove(item.finishTime);
                    }
                }
            }
        }

        /// <summary>
        /// Reads next object from the queue
        /// </summary>
        /// <returns></returns>
        public GameEvent Dequeue()
        {
            lock (lockObj)
            {
                GameEvent item = null;
                long? startTime = null;
                if (messageDictionary.Count == 0)
                {
                    throw new InvalidOperationException();
                }

                // Empty buckets in front of the first non-empty one are skipped. Only the last
                // skipped key is recorded and removed, so several stale empty buckets are cleared
                // one per call. The bucket just emptied by this dequeue stays until a later call
                // passes it.
                foreach (KeyValuePair<long, Queue<GameEvent>> pairs in messageDictionary)
                {
                    Queue<GameEvent> queue = pairs.Value;
                    if (queue.Count > 0)
                    {
                        item = queue.Dequeue();
                        break;
                    }
                    else
                    {
                        startTime = pairs.Key;
                    }
                }

                if (startTime != null)
                {
                    messageDictionary.Remove(startTime.Value);
                }

                // This is null when every bucket is empty, even though the dictionary itself was
                // not empty.
                return item;
            }

        }

        public int Count()
        {
            lock (lockObj)
            {
                int res = 0;
                foreach (KeyValuePair<long, Queue<GameEvent>> pairs in messageDictionary)
                {
                    res += pairs.Value.Count;  
                }

                return res;
            }
        }

        /// <summary>
        /// Works like Dequeue but leaves the event and any empty buckets in place. It returns null
        /// if all buckets are empty.
        /// </summary>
        public GameEvent Peek()
        {
            lock (lockObj)
            {
                GameEvent item = null;
                if (messageDictionary.Count == 0)
                {
                    throw new InvalidOperationException();
                }

                foreach (KeyValuePair<long, Queue<GameEvent>> pairs in messageDictionary)
                {
                    Queue<GameEvent> queue = pairs.Value;
                    if (queue.Count > 0)
                    {
                        item = queue.Peek();
                        break;
                    }
                }

                return item;
            }
        }
    }
}

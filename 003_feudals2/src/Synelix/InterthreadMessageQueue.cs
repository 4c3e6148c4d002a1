/*
 * Passes items between threads in FIFO order: producers call PostItem, and a consumer calls
 * GetItem, which waits on the queue's monitor when it is empty.
 */
using System.Collections.Generic;
using System.Threading;

namespace Synelix
{
    public class InterthreadMessageQueue<T>
    {
        Queue<T> _queue = new Queue<T>();

        public InterthreadMessageQueue()
        {
        }

        public void PostItem(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                // Pulses only on the empty-to-one transition, because a consumer only waits while
                // the queue is empty; Pulse wakes one waiter.
                if (_queue.Count == 1)
                {
                    System.Threading.Monitor.Pulse(_queue);
                }
            }
        }

        /// <summary>
        /// Returns default(T) on timeout, so a posted default item cannot be told apart from no
        /// item; maxWait 0 never blocks.
        /// </summary>
        public T GetItem(int maxWait)
        {
            lock (_queue)
            {
                if (_queue.Count == 0)
                {
                    if (maxWait == 0)
                    {
                        return default(T);
                    }
                    System.Threading.Monitor.Wait(_queue, maxWait);
                    if (_queue.Count == 0)
                    {
                        return default(T);
                    }
                }

                return _queue.Dequeue();
            }
        }
    }
}

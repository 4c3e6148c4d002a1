/*
 * Runs the game event queue from a Unity component. Awake creates one static Yielder if none
 * exists and starts run on it, and FixedUpdate pumps that Yielder, so the loop advances only on
 * fixed-update steps. Each pass executes every head event whose finishTime has arrived, unless
 * GameState.savingState is set, then waits up to 500 ms or until the next head is due.
 * processEvent runs one event with exceptions logged and requeues repeating events;
 * OnApplicationQuit ends the loop after its current wait.
 */
using System;

namespace feudals2
{
    using System.Collections;
    using SynelixFeudals;
    using UnityEngine;

    public class GameWorker:MonoBehaviour
    {
        private bool shouldStop;

        /// <summary>
        /// Static, so all GameWorker instances share it; each Awake still starts its own run loop
        /// on it.
        /// </summary>
        static volatile Yielder Yielder;

        const long emptyQueueTimeout = 500;// msec
         void Awake()
        {

			if (Yielder == null)
			{
				Yielder = new Yielder();
			}

			Yielder.StartCoroutine(this.run());
        }

        // Use this for initialization
        void Start () {
	
        }
	
        // Update is called once per frame
        void Update () {
        }

        void FixedUpdate (){
			if (Yielder != null)
			{
				Yielder.ProcessCoroutines();
			}
        }

        void OnApplicationQuit()
        {
            this.shouldStop = true;
        }

        public IEnumerator run()
        {
            while (!this.shouldStop)
            {
				long timeout;


                if(EventQueue.instance().Count() > 0)
                {
                    long nextTime = EventQueue.instance().Peek().finishTime;
                
					// A head finishTime of 0 is treated like an empty queue: nothing is dequeued
					// and the pass waits the full 500 ms.
					while (nextTime!= 0 && nextTime <= ServerTimer.getCurrentServerTime() &&
                        !GameState.savingState && EventQueue.instance().Count() > 0)
                    {   
                        GameEvent gameevent = EventQueue.instance().Dequeue();

                        if(gameevent != null)
                        {
                            // The dequeued event is run only if its time matches the peeked one;
                            // otherwise it goes back into the queue unrun.
                            if(gameevent.finishTime == nextTime)
                            {
                                processEvent(gameevent);
                            }
                            else
                            {
                                EventQueue.instance().Enqueue(gameevent);
                            }
                        }

                        if (EventQueue.instance().Count() > 0)
                        {
                            nextTime = EventQueue.instance().Peek().finishTime;
                        }
                        else
                        {
                            nextTime = 0;
                        }
                    }

					if (nextTime!= 0 && !GameState.savingState)
                    {
                        // Example: an event due in 1,200 ms gives a wait of 500; one due in 80
                        // gives 80; one overdue by 3 gives 5.
                        timeout = nextTime - ServerTimer.getCurrentServerTime();

                        if (timeout <= 0)
                        {
                            timeout = 5;
                        }
                        else if(timeout > emptyQueueTimeout)
                        {
                            timeout = emptyQueueTimeout;
                        }
                    }
                    else
                    {
                        timeout = emptyQueueTimeout;
                    }
                }else
                {
					timeout = emptyQueueTimeout;
                }

                yield return new WaitForTime((int)timeout); //For integer milliseconds! Unity difference
            }
            yield break;
        }

        void processEvent(GameEvent gameevent)
        {
            if (gameevent != null)
            {
                GameState.executingEvent = true;

                // Canceled events are neither run nor requeued, which is how they leave the queue.
                if (!gameevent.isCanceled)
                {
                    try
                    {
                        // Event execute
                        gameevent.execute();
                    }
                    catch (Exception e)
                    {
                        Log.e("GameWorker", "Event execute exception",e);
                    }

                    // Process with repeat count
                    if (gameevent.repeatCount == -1)
                    {
                        gameevent.finishTime = ServerTimer.getCurrentServerTime() + gameevent.repeatTimeout;
                        EventQueue.instance().Enqueue(gameevent);
                    }
                    else if (gameevent.repeatCount > 0)
                    {
                        gameevent.repeatCount--;
                        gameevent.finishTime = ServerTimer.getCurrentServerTime() + gameevent.repeatTimeout;
                        EventQueue.instance().Enqueue(gameevent);
                    }
                }
                
                GameState.executingEvent = false;
            }

        }
    }
}

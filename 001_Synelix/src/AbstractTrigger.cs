/*
 * Holds a true/false trigger state that can also be undefined, and notifies subscribers when it is
 * set or reset. The state counts as undefined whenever currentState equals previousState. The
 * constructors and the Defined and Undefined setters place it in either mode without raising
 * events. UpdateState raises SetEvent when the value becomes true and ResetEvent when it becomes
 * false. Handlers are added and removed with compare-and-swap loops, so subscribing needs no lock.
 */
using System;

namespace Synelix
{
    public abstract class AbstractTrigger : Triggers.ITrigger
    {
        public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);

        public class TriggerEventArgs 
        {
            bool _isUndefined;

            public TriggerEventArgs(bool raisedFromUndefinedState)
            {
                isUndefined = raisedFromUndefinedState;
            }

            /// <summary>
            /// True when the event came from updating an undefined trigger, where the new value may
            /// equal the old one.
            /// </summary>
            public bool isUndefined
            {
                get { return _isUndefined; }
                private set { _isUndefined = value; }
            }
        }

        /// <summary>
        /// A trigger is defined only while previousState is the opposite of currentState; with both
        /// false, as after the parameterless constructor, it is undefined.
        /// </summary>
        volatile internal bool currentState = false;
        volatile internal bool previousState = false;

        private TriggerEventHandler SetEventHandle;
        public event TriggerEventHandler SetEvent
        {
            add
            {
                TriggerEventHandler handle = SetEventHandle;
                TriggerEventHandler handleNow;

                // CompareExchange returns the value it found, so a mismatch means another thread
                // changed the list after it was read; the loop then rebuilds the combined delegate
                // from that newer value and tries again.
                do
                {
                    handleNow = handle;
                    var handleNext = (TriggerEventHandler)Delegate.Combine(handleNow, value);

                    handle = System.Threading.Interlocked.CompareExchange(ref SetEventHandle, handleNext, handleNow);
                } while (handle != handleNow);
            }

            remove
            {
                TriggerEventHandler handle = SetEventHandle;
                TriggerEventHandler handleNow;

                // Same retry loop as add; Delegate.Remove yields null once the last handler is
                // gone.
                do
                {
                    handleNow = handle;
                    var handleNext = (TriggerEventHandler)Delegate.Remove(handleNow, value);

                    handle = System.Threading.Interlocked.CompareExchange(ref SetEventHandle, handleNext, handleNow);
                } while (handle != handleNow);
            }
        }


        private TriggerEventHandler ResetEventHandler;
        public event TriggerEventHandler ResetEvent
        {
            add
            {
                TriggerEventHandler handle = ResetEventHandler;
                TriggerEventHandler handleNow;

                do
                {
                    handleNow = handle;
                    var handleNext = (TriggerEventHandler)Delegate.Combine(handleNow, value);

                    handle = System.Threading.Interlocked.CompareExchange(ref ResetEventHandler, handleNext, handleNow);
                } while (handle != handleNow);
            }

            remove
            {
                TriggerEventHandler handle = ResetEventHandler;
                TriggerEventHandler handleNow;

                do
                {
                    handleNow = handle;
                    var handleNext = (TriggerEventHandler)Delegate.Remove(handleNow, value);

                    handle = System.Threading.Interlocked.CompareExchange(ref ResetEventHandler, handleNext, handleNow);
                } while (handle != handleNow);
            }
        }




        protected AbstractTrigger() { }
        /// <summary>
        /// Starts defined: for example, initialState true gives currentState true and previousState
        /// false, and no event is raised.
        /// </summary>
        protected AbstractTrigger(bool initialState)
        {
            currentState = initialState;
            previousState = !initialState;
        }


        public bool State { get { return currentState; } }


        public bool IsUndefined { get { return currentState == previousState; } }


        public bool UpdateState
        {
            set
            {
                // From undefined, any value fires an event flagged as coming from the undefined
                // state, even when it equals the old currentState, and leaves the trigger defined.
                if ( IsUndefined )
                {
                    currentState = value;
                    previousState = !value;

                    if (currentState)
                    {
                        RaiseSetEvent(true);
                    }
                    else
                    {
                        RaiseResetEvent(true);
                    }
                }
                else
                {
                    // A defined trigger fires only on a real change, so writing the same value
                    // again raises nothing.
                    if (value == currentState) return;
                    
                    // Because value differs from currentState, previousState ends up equal to
                    // !value and the trigger stays defined.
                    previousState = currentState;
                    currentState = value;

                    if (currentState)
                    {
                        RaiseSetEvent(false);
                    }
                    else
                    {
                        RaiseResetEvent(false);
                    }
                }

            }
        }

        /// <summary>
        /// Defines the state without raising any event.
        /// </summary>
        public bool Defined
        {
            set 
            {
                currentState = value;
                previousState = !value;
            }
        }

        /// <summary>
        /// Makes the trigger undefined, so the next UpdateState fires for whatever value arrives.
        /// </summary>
        public bool Undefined
        {
            set 
            {
                currentState = value;
                previousState = value;
            }
        }


        public override string ToString()
        {
            return "it's me - your trigger!";
        }


        protected virtual void RaiseSetEvent(bool raisedFromUndefinedState)
        {
            // Handlers run synchronously on the thread that set UpdateState.
            if ( SetEventHandle != null ) SetEventHandle(this, new TriggerEventArgs(raisedFromUndefinedState));
        }

        protected virtual void RaiseResetEvent(bool raisedFromUndefinedState)
        {
            if ( ResetEventHandler != null ) ResetEventHandler(this, new TriggerEventArgs(raisedFromUndefinedState));
        }
    }

}

/*
 * Models a boolean trigger that can also be undefined, and raises SetEvent or ResetEvent when a
 * value is assigned through UpdateState. Undefined is encoded as currentState equal to
 * previousState, so the parameterless constructor, which leaves both false, starts undefined,
 * while the bool constructor starts defined. Defined and Undefined overwrite the state silently
 * without raising events.
 */
namespace DalroTor
{
    public abstract class AbstractTrigger: Synelix.Triggers.ITrigger, Synelix.Triggers.ITriggerReadState
    {
        public class TriggerEventArgs
        {
            private bool _isUndefined;

            public TriggerEventArgs(bool raisedFromUndefinedState)
            {
                isUndefined = raisedFromUndefinedState;
            }

            public bool isUndefined
            {
                get { return _isUndefined; }
                private set { _isUndefined = value; }
            }
        }
        
        public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);
        public event TriggerEventHandler SetEvent;
        public event TriggerEventHandler ResetEvent;

        /// <summary>
        /// These two volatile fields are the whole state: equal means undefined, different means
        /// currentState is a defined value and previousState its opposite.
        /// </summary>
        internal volatile bool currentState;
        internal volatile bool previousState;



        protected AbstractTrigger()
        {
        }

        protected AbstractTrigger(bool initialState)
        {
            currentState = initialState;
            previousState = !initialState;
        }

        public bool State
        {
            get { return currentState; }
        }

        public bool IsUndefined
        {
            get { return currentState == previousState; }
        }

        /// <summary>
        /// From undefined, any value is accepted and fires its event with the undefined flag true;
        /// from a defined state, the same value is ignored and a change fires with the flag false.
        /// Example: State true, assign false gives previous true, current false, then
        /// ResetEvent(false).
        /// </summary>
        public bool UpdateState
        {
            set
            {
                if (IsUndefined)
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
                    if (value == currentState)
                    {
                        return;
                    }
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
        /// Forces previousState to the opposite so IsUndefined becomes false, without raising any
        /// event.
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
        /// With both fields equal, the next UpdateState fires an event even if it assigns the same
        /// value.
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

        /// <summary>
        /// The null check skips raising when nothing is subscribed; derived classes can override to
        /// change dispatch.
        /// </summary>
        protected virtual void RaiseSetEvent(bool raisedFromUndefinedState)
        {
            if (SetEvent != null)
            {
                SetEvent(this, new TriggerEventArgs(raisedFromUndefinedState));
            }
        }

        protected virtual void RaiseResetEvent(bool raisedFromUndefinedState)
        {
            if (ResetEvent != null)
            {
                ResetEvent(this, new TriggerEventArgs(raisedFromUndefinedState));
            }
        }
    }
}

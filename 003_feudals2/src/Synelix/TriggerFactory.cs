/*
 * Keeps a static TriggerFactory that wraps a BackgroundWorker, and nests two trigger classes on
 * Synelix.AbstractTrigger: one built with the parameterless base constructor, one passing an
 * initial state.
 */
using System.ComponentModel;

namespace Synelix
{
    public class TriggerFactory
    {
        public readonly BackgroundWorker TriggerExecutor;
        internal static TriggerFactory instance;

        internal TriggerFactory(BackgroundWorker executor)
        {
            TriggerExecutor = executor;
        }

        public static BackgroundWorker BackgroundWorker
        {
            get
            {
                return instance != null ? instance.TriggerExecutor : null;
            }
            set
            {
                // Swaps in a new factory only when one already exists and the value is non-null;
                // otherwise the assignment is ignored and the getter keeps returning the old
                // worker or null.
                if (instance != null && value != null)
                    instance = new TriggerFactory(value);
            }
        }


        public class UndefinedTrigger: Synelix.AbstractTrigger
        {
            public UndefinedTrigger()
            {
            }
        }


        public class Trigger: Synelix.AbstractTrigger
        {
            public Trigger(bool initialState)
                : base(initialState)
            {
            }
        }
    }
}

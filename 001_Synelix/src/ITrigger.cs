/*
 * Nests a read-only trigger view and an interface that adds the write-only UpdateState setter.
 */
namespace Synelix
{
    public class Triggers
    {
        public interface ITrigger : ITriggerReadState
        {
            bool UpdateState { set; }
        }

        public interface ITriggerReadState
        {
            bool State { get; }
            bool IsUndefined { get; }
        }

    }
}

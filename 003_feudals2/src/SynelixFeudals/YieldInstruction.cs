using System.Collections;

namespace SynelixFeudals
{
    // A step a coroutine of the Yielder yields: the Yielder runs its routine in place, then goes on.
    public class YieldInstruction
    {
        public IEnumerator routine;
    }
}

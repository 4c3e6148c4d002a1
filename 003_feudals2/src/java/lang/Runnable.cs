/*
 * Adapts a Run delegate to IRunnable; run simply invokes it.
 */
using Synelix;

namespace java.lang
{
    public class Runnable: IRunnable
    {
        private readonly Run _run;

        public Runnable(Run run)
        {
            _run = run;
        }

        public void run()
        {
            _run.Invoke();
        }
    }
}

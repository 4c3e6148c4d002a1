/*
 * A task with a single parameterless run method, after Java's Runnable.
 */
namespace java.lang
{
    public interface IRunnable
    {
        void run();
    }
}

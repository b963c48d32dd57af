/*
 * Declares two parameterless static methods named for main-thread and thread-pool checks; calls to
 * them return at once without doing any work.
 */
namespace VellaTix.Sdk.Portable.Utils
{
    public static class ThreadUtil
    {
        public static void AssertMainThread()
        {
        }
        public static void AssertThreadPoolThread()
        {
        }
    }
}

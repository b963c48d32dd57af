/*
 * Wraps a synchronous Action as a Func<Task>, so it can be passed where an async callback is
 * expected.
 */
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class ActionExtensions
    {
        public static Func<Task> ToFunc(this Action action)
        {
            return () =>
            {
                action.Invoke();
                return Task.FromResult(0);
            };
        }
    }
}

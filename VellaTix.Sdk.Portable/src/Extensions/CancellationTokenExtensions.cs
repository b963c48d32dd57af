using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Extensions
{
    public static class CancellationTokenExtensions
    {
        /// <summary>
        /// A task that completes when the token is cancelled.
        /// </summary>
        public static Task WhenCanceled(this CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            cancellationToken.Register(() => completion.TrySetResult(true));
            return completion.Task;
        }
    }
}

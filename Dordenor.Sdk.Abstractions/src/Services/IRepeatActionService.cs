/*
 * Runs an HTTP request, an action or a task repeatedly, each call taking a TimeSpan and a counter.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IRepeatActionService
    {
        /// <summary>
        /// Only the HTTP form returns a value, the HttpResponseMessage.
        /// </summary>
        Task<HttpResponseMessage> RepeatHttpRequestAsync(Func<Task<HttpResponseMessage>> task, TimeSpan timeSpan, int counter);

        Task RepeatActionAsync(Action action, TimeSpan timeSpan, int counter);

        Task RepeatTaskAsync(Func<Task> task, TimeSpan timeSpan, int counter);
    }
}

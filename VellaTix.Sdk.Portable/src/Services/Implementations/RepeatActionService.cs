/*
 * Runs an HTTP request, action or asynchronous task repeatedly, with a fixed wait before each run.
 * The HTTP variant stops at the first response with a success status, or after counter attempts,
 * and returns the last response. The other two run counter times unless a run throws. A zero
 * counter is rejected through Contract.Requires.
 */
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Modules.Mobile.Logging;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RepeatActionService : IRepeatActionService
    {
        public async Task<HttpResponseMessage> RepeatHttpRequestAsync(Func<Task<HttpResponseMessage>> task, TimeSpan timeSpan, int counter)
        {
            // If counter is negative, the loop never runs and this response is returned unchanged.
            // Its default status code does not count as success.
            var result = new HttpResponseMessage
            {
                StatusCode = default(HttpStatusCode)
            };
            var isSuccessToComplete = false;

            Contract.Requires<ArgumentNullException>(counter != 0, "Counter value cannot be 0!");

            while (!isSuccessToComplete)
            {
                if (counter <= 0)
                    break;

                // The wait also comes before the first attempt. With counter 3 and every call
                // failing, there are three waits and three calls, and the third failed response is
                // returned.
                await Task.Delay(timeSpan);
                result = await task();
                isSuccessToComplete = result.IsSuccessStatusCode;
                counter--;
            }

            return result;
        }

        public async Task RepeatActionAsync(Action action, TimeSpan timeSpan, int counter)
        {
            Contract.Requires<ArgumentNullException>(counter != 0, "Counter value cannot be 0!");

            // A negative counter passes the check but skips the loop, so nothing runs.
            while (counter > 0)
            {
                await Task.Delay(timeSpan);
                await Task.Run(action);
                counter--;
            }
        }

        public async Task RepeatTaskAsync(Func<Task> task, TimeSpan timeSpan, int counter)
        {
            Contract.Requires<ArgumentNullException>(counter != 0, "Counter value cannot be 0!");

            while (counter > 0)
            {
                await Task.Delay(timeSpan);
                await Task.Run(task);
                counter--;
            }
        }
    }
}

/*
 * Runs a request, action or task a bounded number of times, waiting the given interval before each
 * pass, including the first. The HTTP variant stops at the first success status, while the action
 * and task variants always use every pass. A counter of zero is rejected up front by
 * Contract.Requires, and a negative counter makes no pass at all.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class RepeatActionService : IRepeatActionService
    {
        /// <summary>
        /// The task factory is called on every pass, so each retry sends a new request and sees
        /// its own response.
        /// </summary>
        public async Task<HttpResponseMessage> RepeatHttpRequestAsync(Func<Task<HttpResponseMessage>> task, TimeSpan timeSpan, int counter)
        {
            // Status 0 is what the caller gets back when a negative counter ends the loop before
            // any request is sent.
            var response = new HttpResponseMessage { StatusCode = 0 };

            var isComplete = false;

            Contract.Requires<ArgumentNullException>(counter != 0, "Counter value cannot be 0!");

            while (!isComplete)
            {
                if (counter <= default(int))
                {
                    break;
                }

                await Task.Delay(timeSpan);

                response = await task();

                // With counter 3, a failure, a failure and then a success sends three requests; if
                // all three fail, the third failed response is returned.
                isComplete = response.IsSuccessStatusCode;

                counter--;
            }

            return response;
        }

        public async Task RepeatActionAsync(Action action, TimeSpan timeSpan, int counter)
        {
            Contract.Requires<ArgumentNullException>(counter != 0, "Counter value cannot be 0!");

            while (counter > 0)
            {
                await Task.Delay(timeSpan);

                // The action runs on the thread pool, and an exception it throws ends the loop and
                // reaches the caller.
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

using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// Contract for repeating an HTTP request, an action or a task with a time span and a counter.
	/// </summary>
	public interface IRepeatActionService
	{
		/// <summary>
		/// Receives a factory that sends a new request on each attempt, like the task overload below.
		/// </summary>
		Task<HttpResponseMessage> RepeatHttpRequestAsync(System.Func<Task<HttpResponseMessage>> task, TimeSpan timeSpan, int counter);
		
		Task RepeatActionAsync(Action action, TimeSpan timeSpan, int counter);
		
		Task RepeatTaskAsync(System.Func<Task> task, TimeSpan timeSpan, int counter);
	}
}

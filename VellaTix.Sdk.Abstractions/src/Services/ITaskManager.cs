/*
 * Time-based scheduling of Func<Task> work. Schedule comes in a keyed overload returning bool and
 * a string-returning overload, alongside cancellation and a nullable schedule-time lookup.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITaskManager
	{
		bool Cancel(string key);

		void CancelAll();

		bool Schedule(string key, DateTimeOffset taskStartTime, Func<Task> task);

		string Schedule(DateTimeOffset taskStartTime, Func<Task> task);

		DateTimeOffset? TaskScheduleTime(string key);
	}
}

/*
 * Watching time limit: read-only state, enabling by minutes and disabling, timer control, reset,
 * and an event carrying a bool.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IWatchingLimitsManager
	{
		/// <summary>
		/// Watched time is kept in seconds while limits are given in minutes; for example, a
		/// 30-minute limit corresponds to 1800 seconds.
		/// </summary>
		int WatchedTimeInSecondsValue { get; }
		
		int[] TimeLimitsArray { get; }

		/// <summary>
		/// The limit set on this device, in minutes.
		/// </summary>
		int TimeLimitValueInMinutes { get; }

		bool IsWatchingLimitEnabled { get; }

		bool IsWatchingLimitExceeded { get; }

		void EnableWatchingLimit(int timeLimitInMinutes);

		void DisableWatchingLimit();

		void ResetWatchedTimeValue();

		void StartLimitTimer();

		void StopLimitTimer();

		event EventHandler<bool> WatchingLimitExceeded;
	}
}

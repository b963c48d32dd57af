/*
 * Timeshift control for playback. It exposes read-only integer margins and scroll steps, progress
 * queries from a nullable start time, seeking operations, and setup of a PlayerModel.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITimeshiftManager
	{
		int StartTimeTimeshiftSecondsMargin { get; }

		int BackwardScrollSeconds { get; }

		int ForwardScrollSeconds { get; }

		int StartTimeMinutesMargin { get; }

		int StopTimeMinutesMargin { get; }

		bool CheckIsBeforeAllowedBuffer();

		void ForceTimeshiftEnabledState(bool timeshiftState);

		/// <summary>
		/// This returns long, while GetTimeshiftedProgress returns double for the same nullable
		/// start-time input, so the two are not interchangeable.
		/// </summary>
		long GetBufferedProgress(DateTimeOffset? startTime);

		int GetTimeShiftOffsetSeconds();

		double GetTimeshiftedProgress(DateTimeOffset? startTime);

		double SeekBackward();

		double SeekForward();

		void SeekToLive();

		/// <summary>
		/// forceSeek defaults to false, so ordinary callers pass only the target seconds.
		/// </summary>
		double SeekToTime(double seekSeconds, bool forceSeek = false);

		void SetupModelForTimeshift(PlayerModel playerModel, bool allowSeekOnStartup);

		int StartOver();

		void UpdateTimeshiftFlag();

		void UpdateChromecastTimeshift();

		bool IsSeekingForwardDisabled();

		void InitializeSeekingFlags();
	}
}

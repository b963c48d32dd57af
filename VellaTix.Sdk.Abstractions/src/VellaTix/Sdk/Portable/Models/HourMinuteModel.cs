using System;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// An hour and minute of the day in the TV guide, possibly a prime time of the EPG settings
    /// (kept here because the TV guide hour cells of LiveData hold it).
    /// </summary>
    public class HourMinuteModel
    {
        public HourMinuteModel(int hour, int minute, bool isPrimeTime = false)
        {
            Hour = hour;
            Minute = minute;
            IsPrimeTime = isPrimeTime;
        }

        public HourMinuteModel(HourMinuteModel other)
            : this(other.Hour, other.Minute, other.IsPrimeTime)
        {
            IsNow = other.IsNow;
        }

        public int Hour { get; }

        public int Minute { get; }

        public bool IsPrimeTime { get; }

        /// <summary>
        /// The "now" prime time: the current time when it was chosen.
        /// </summary>
        public bool IsNow { get; private set; }

        /// <summary>
        /// The current full hour of the device clock.
        /// </summary>
        public static HourMinuteModel Now => new HourMinuteModel(DateTime.Now.Hour, 0);

        /// <summary>
        /// The current hour and minute of the server clock, as a prime time.
        /// </summary>
        public static HourMinuteModel PrimeTimeNow(IServerTime serverTime)
        {
            var now = serverTime.Now.ToLocalTime();
            return new HourMinuteModel(now.Hour, now.Minute, true) { IsNow = true };
        }

        public static HourMinuteModel FromTimeSpan(TimeSpan time, bool isPrimeTime = false)
        {
            return new HourMinuteModel(time.Hours, time.Minutes, isPrimeTime);
        }

        public TimeSpan ToTimeSpan() => new TimeSpan(Hour, Minute, 0);

        public override string ToString() => $"{Hour:00}:{Minute:00}";
    }
}

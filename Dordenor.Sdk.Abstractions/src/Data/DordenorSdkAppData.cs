/*
 * SDK-wide app data extending AppData. It holds a Sentry logging level (a public field, default
 * Warn), a service-mode flag, the last known location with its timestamp, and a DateInfo that
 * starts non-null until replaced.
 */
using System;
using VellaTix.Contracts.Messages;
using PropertyChanged;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class DordenorSdkAppData : AppData
	{
		public SentryLevelLogging SentryLevelLogging = SentryLevelLogging.Warn;

		public bool IsInServiceMode { get; set; }

		public Location LastKnownLocation { get; set; }

		public DateTimeOffset LocationTimestamp { get; set; }

		public DateInfo DateInfo { get; set; } = new DateInfo();
	}
}

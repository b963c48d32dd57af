/*
 * Keeps one shared offset that SetServerTime sets and Now subtracts from the local clock.
 */
using VellaTix.Sdk.Abstractions.Data;
using DateInfo = Dordenor.Sdk.Abstractions.Data.DateInfo;

namespace System

{

	public static class ServerTime

	{

		public static TimeSpan delta = TimeSpan.Zero;

		public static bool BoostrapConfigured { get; set; }

		/// <summary>
		/// Example: a local time of 10:00:05 with a delta of 5 seconds gives 10:00:00.
		/// </summary>
		public static DateTimeOffset Now => DateTimeOffset.Now - delta;

		public static void SetServerTime(DateInfo dataDateInfo)

		{

			// A null argument or a null Delta keeps the prior offset.
			if (dataDateInfo != null)

			{

				if (dataDateInfo.Delta != null) 

				{ 

					delta = dataDateInfo.Delta.Value; 

				}

			}
		}

	}

}

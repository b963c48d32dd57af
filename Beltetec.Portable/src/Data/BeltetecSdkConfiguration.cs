/*
 * Sets the availability-date window to 365 days and turns the share button on.
 */
using VellaTix.Sdk.Portable.Data;

namespace Beltetec.Portable.Data
{
	public class BeltetecSdkConfiguration : TalladexSdkConfiguration
	{
		public BeltetecSdkConfiguration()
		{
			ShowingAvailabilityDateDays = 365;
			IsShareButtonEnabled = true;
		}
	}
}

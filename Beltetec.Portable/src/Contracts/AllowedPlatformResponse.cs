/*
 * Server reply carrying the platform codename the device may use.
 */
using Dordenor.Common;

namespace Beltetec.Portable.Contracts
{
	public class AllowedPlatformResponse : ServiceResponse
	{
		public string AllowedPlatform { get; set; }
	}
}

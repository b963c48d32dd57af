/*
 * Holds startup state: the version-check result, a cookie policy codename, and flags for whether
 * the device is allowed and the user is a superuser.
 */
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.AppStart
{
	public interface IBootstrapData
	{
		CheckVersionData CheckVersionData { get; set; }

		string CookiePolicyCodename { get; set; }

		bool IsDeviceAllowed { get; set; }

		bool IsSuperUser { get; set; }
	}
}

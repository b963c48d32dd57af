/*
 * Two read-only flags: whether rooted devices are allowed, and whether this device is allowed.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRootService
	{
		bool AreRootedDevicesAllowed { get; }

		bool IsDeviceAllowed { get; }
	}
}

/*
 * Declares saving a region, given by its codename, for the user with the given id, returning a
 * response message.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface IRegistrationRegionService
	{
		RegistrationRegionResponse SaveRegion(int userId, string regionCodename);
	}
}

/*
 * A single synchronous initialization entry point for the space service.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISpaceService
	{
		void InitSpaceService();
	}
}

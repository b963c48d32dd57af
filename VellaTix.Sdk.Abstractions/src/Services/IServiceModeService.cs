/*
 * Synchronous checks for configuration mode and for service mode (the latter judged from a
 * ServiceResult), plus an async handler for each mode.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IServiceModeService
	{
		bool CheckIsInConfigurationMode();
		bool CheckIsInServiceMode(ServiceResponse.ServiceResult result);
		Task HandleConfigurationModeAsync();
		Task HandleServiceModeAsync();
	}
}

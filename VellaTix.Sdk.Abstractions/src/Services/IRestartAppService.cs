/*
 * App restart that takes a reason, defaulting to RestartReasonType.Default.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRestartAppService
	{
		void RestartApp(RestartReasonType reasonType = RestartReasonType.Default);
	}
}

/*
 * Placeholder restart service whose RestartApp always throws, so a startup project must register a
 * working IRestartAppService.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class DummyRestartAppService : IRestartAppService
	{
		public void RestartApp()
		{
			throw new NotImplementedException(
				"In order to restart app, please register IRestartAppService with correct parameters in startup project.");
		}
	}
}

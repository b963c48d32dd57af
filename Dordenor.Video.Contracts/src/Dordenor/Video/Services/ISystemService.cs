/*
 * Declares a settings lookup that is marked obsolete, so calling it compiles with a warning
 * pointing callers to ConfigurationService.
 */
using System;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Services
{
	public interface ISystemService
	{
		[Obsolete("Use ConfigurationService instead")]
		GetSettingsResponse GetSettings(GetSettingsArgs args);
	}
}

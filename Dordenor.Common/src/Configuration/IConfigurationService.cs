/*
 * Fetches one setting or a list of settings for a platform, each reply being a ServiceResponse.
 */
namespace Dordenor.Common.Configuration
{
    using Dordenor.Common;
    using Dordenor.Common.Messages;

    public interface IConfigurationService
    {
        GetSettingsResponse GetSettings(GetSettingsArgs args);

        GetSettingResponse GetSetting(GetSettingArgs args);
    }
}

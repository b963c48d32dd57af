/*
 * Reads the operator's settings into the models of the social sign-in sections, one method per
 * provider. Each method sets IsSectionVisible from its own enabled flag, and a missing flag means
 * hidden.
 */
using System.Linq;
using Belberel.Social.XF.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Fills the social sign-in buttons' models from the operator's settings: which providers are
    /// on, Facebook's permissions and Google's client ids.
    /// </summary>
    public class SocialConfigurationManager : ISocialConfigurationManager
    {
        private readonly ISettingsManager settingsManager;

        public SocialConfigurationManager(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public void SetAppleSettings(AppleLoginModel model)
        {
            // Apple sign-in is offered only on iOS 13 or later, and only when the setting is on.
            model.IsSectionVisible = Device.RuntimePlatform == Device.iOS
                && Xamarin.Essentials.DeviceInfo.Version.Major >= 13
                && settingsManager.GetSetting<bool>("VellaTix.General.AppleLoginEnabled", false);
        }

        public void SetFacebookSettings(FacebookLoginModel model)
        {
            model.IsSectionVisible = settingsManager.GetSetting<bool>("VellaTix.General.FacebookLoginEnabled", false);
            // The comma-separated scope becomes the permission list, with each entry trimmed:
            // "public_profile, email" gives public_profile and email. A null setting leaves
            // Permissions null.
            var scope = settingsManager.GetSetting<string>("Authentication.External.FacebookGraphUrlScopeElement", "public_profile,email");
            model.Permissions = scope?.Split(',').Select(s => s.Trim()).ToArray();
        }

        public void SetGoogleSettings(GoogleLoginModel model)
        {
            // Visibility is set before the config is read. So the section can show even when no
            // Google config exists, and the client ids then keep their earlier values.
            model.IsSectionVisible = settingsManager.GetSetting<bool>("VellaTix.General.GoogleLoginEnabled", false);

            var googleConfig = settingsManager.GetSetting<GoogleConfig>("Authentication.External.DefaultGoogleConfig");
            if (googleConfig == null)
            {
                return;
            }

            model.ServerClientId = googleConfig.ClientId;
            // The iOS client id is taken only when the platforms map has an "ios" entry; otherwise
            // IosClientId is left untouched.
            if (googleConfig.Platforms?.TryGetValue("ios", out var iosConfig) == true)
            {
                model.IosClientId = iosConfig?.ClientId;
            }
        }
    }
}

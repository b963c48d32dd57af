/*
 * Applies Apple, Facebook and Google login settings, each from its own model type.
 */
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Services
{
    public interface ISocialConfigurationManager
    {
        void SetAppleSettings(AppleLoginModel model);
        void SetFacebookSettings(FacebookLoginModel model);
        void SetGoogleSettings(GoogleLoginModel model);
    }
}

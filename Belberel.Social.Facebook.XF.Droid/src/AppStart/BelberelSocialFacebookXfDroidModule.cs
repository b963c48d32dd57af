using Autofac;
using Belberel.Social.Abstractions.Infrastructure;
using Belberel.Social.Abstractions.Services;
using Belberel.Social.Facebook.XF.Droid.Services;
using Dordenor.Modules.Mobile.AppStart;

namespace Belberel.Social.Facebook.XF.Droid.AppStart
{
    /// <summary>
    /// Facebook sign-in on Android: the button's renderer is exported by the assembly; the user
    /// manager reaches the Facebook session through the social log-in service of that name.
    /// </summary>
    public class BelberelSocialFacebookXfDroidModule : StartupModule
    {
        public override string ModuleName => "BelberelSocialFacebookXfDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);

            builder.RegisterType<FacebookLoginService>().Keyed<ISocialLoginService>(SocialConstants.Services.Facebook).SingleInstance();
        }
    }
}

/*
 * Registers the Azure sign-in services with Autofac: one shared authentication service per
 * container, a per-scope auth helper, and a decorator that routes the login view through Azure.
 */
using Belberel.Social.Abstractions.Services;
using Dordenor.Modules.Mobile.AppStart;
using Autofac;
using Belberel.Social.Azure.XF.Services;
using Belberel.Social.Azure.XF.Services.Implementations;

namespace Belberel.Social.Azure.XF.AppStart
{
    public class BelberelSocialAzureXfModule : StartupModule
    {
        public override string ModuleName => "BelberelSocialAzureXf";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);
            builder.RegisterType<AzureAuthenticationService>().As<IAzureAuthenticationService>().SingleInstance();
            builder.RegisterType<AzureAuthHelperService>().As<IAuthHelperService>().InstancePerLifetimeScope();
            // Wraps whichever IAccountViewsService is already registered, so the decorator
            // receives that service as its inner one.
            builder.RegisterDecorator<AzureAccountViewsService, IAccountViewsService>();
        }
    }
}

using System;
using Autofac;
using Alrito.Play.App.XF.Droid.Services;
using Belberel.Social.Abstractions.Services;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Lib.Droid.Services.Implementations;

namespace Alrito.Play.App.XF.Droid.AppStart
{
    /// <summary>
    /// The app's own Android registrations: the restart service starts the app again from its
    /// main activity; the Azure AD B2C sign-in opens over the current activity.
    /// </summary>
    public class AlritoDroidModule : StartupModule
    {
        public override string ModuleName => "AlritoDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);

            builder.RegisterType<DroidRestartAppService>().As<IRestartAppService>().WithParameter(new TypedParameter(typeof(Type), typeof(MainActivity))).InstancePerLifetimeScope();
            builder.RegisterType<ParentWindowLocatorService>().As<IParentWindowLocatorService>().SingleInstance();
        }
    }
}

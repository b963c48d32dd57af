/*
 * Adds Android implementations of the screen and snackbar services to the Autofac container, after
 * the base module's own registrations.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Droid.Services.Implementations;

namespace Dordenor.Sdk.App.XF.DroidStart
{
    public class DordenorSdkXfDroidModule : StartupModule
    {
        public override string ModuleName => "DordenorSdkXfDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);
            // Autofac creates one instance of each service per lifetime scope.
            builder.RegisterType<DroidScreenService>().As<IScreenService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidSnackbarService>().As<ISnackbarService>().InstancePerLifetimeScope();
        }

    }
}

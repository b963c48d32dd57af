/*
 * Registers Android app services in Autofac at startup, passing MainActivity's type as the restart
 * service's Type constructor argument, with one instance per lifetime scope.
 */
using System;

using Autofac;

using Dordenor.Modules.Mobile.AppStart;

using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Lib.Droid.Services.Implementations;

namespace VellaTix.App.XF.Droid.AppStart
{
    public class VellaTixXfDroidModule : StartupModule
    {
        public override string ModuleName
            => nameof(VellaTixXfDroidModule);

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // Runs first so the restart registration below comes later, since Autofac resolves the
            // last registration for a service by default.
            base.RegisterServices(builder);

            // Register app specific overrides
            builder.RegisterType<DroidRestartAppService>().As<IRestartAppService>().WithParameter(new TypedParameter(typeof(Type), typeof(MainActivity))).InstancePerLifetimeScope();
        }
    }
}

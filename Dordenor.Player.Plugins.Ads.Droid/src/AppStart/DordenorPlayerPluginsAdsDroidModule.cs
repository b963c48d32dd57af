/*
 * Registers the Android ads service with Autofac under this startup module's name.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Player.Plugins.Ads.Droid.Services.Implementations;
using Dordenor.Player.Plugins.Abstractions.Services;

namespace Dordenor.Player.Plugins.Ads.Droid.AppStart
{
	public class DordenorPlayerPluginsAdsDroidModule : StartupModule
	{
		public override string ModuleName => "DordenorPlayerPluginsAdsDroid";

		protected override void RegisterServices(ContainerBuilder builder)
		{
			base.RegisterServices(builder);

			// Both interface registrations share one component, so within a lifetime scope
			// resolving either IDroidAdsService or IBaseAdsService yields the same instance.
			builder.RegisterType<DroidAdsService>().As<IDroidAdsService>().As<IBaseAdsService>().InstancePerLifetimeScope();
		}
	}
}

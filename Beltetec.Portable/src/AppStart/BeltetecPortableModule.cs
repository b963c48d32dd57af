/*
 * Registers the Beltetec services with the Autofac container when the startup module runs. The
 * base registrations run first, so these later registrations become the defaults for the same
 * interfaces. Device config and the city store are single instances, so every consumer shares one
 * city list; the other services are created once per lifetime scope.
 */
using Autofac;
using Beltetec.Portable.Data;
using Beltetec.Portable.Services;
using Beltetec.Portable.Services.Implementations;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace Beltetec.Portable.AppStart
{
	public class BeltetecPortableModule : StartupModule
	{
		public override string ModuleName => "BeltetecPortableModule";
		/// <summary>
		/// Adds one string resource set, loaded from the Strings.Sdk directory in the assembly and
		/// registered under the "sdk" key.
		/// </summary>
		public override StringFileDefinition[] StringFilesDefinitions =>
			new[] {new StringFileDefinition {RegisterKey = "sdk", AssemblyPathToStringsDir = "Strings.Sdk"}};

		protected override void RegisterServices(ContainerBuilder builder)
		{
			base.RegisterServices(builder);
			
			builder.RegisterType<BeltetecDeviceConfig>().As<IDeviceConfig>().SingleInstance();
			builder.RegisterType<BeltetecSdkConfiguration>().As<AppConfiguration>().InstancePerLifetimeScope();
			
			builder.RegisterType<BeltetecBootstrapConfigurationManager>()
				.As<IBootstrapConfigurationManager>()
				.InstancePerLifetimeScope();
			
			// A single instance, so the list the bootstrap manager writes here outlives each
			// lifetime scope.
			builder.RegisterType<BeltetecCityStore>().As<IBeltetecCityStore>().SingleInstance();
			
			builder.RegisterType<BeltetecDevicePlatformApiService>().As<IDevicePlatformApiService>()
				.InstancePerLifetimeScope();
			builder.RegisterType<BeltetecDevicePlatformUpdater>().As<IDevicePlatformUpdater>().InstancePerLifetimeScope();
			
			builder.RegisterType<BeltetecSimilarAssetsService>().As<ISimilarAssetsService>().InstancePerLifetimeScope();

			builder.RegisterType<BeltetecAcquireContentParser>().As<IAcquireContentParser>().InstancePerLifetimeScope();
			builder.RegisterType<VmapUrlManager>().As<IVmapUrlManager>().InstancePerLifetimeScope();
		}
	}
}

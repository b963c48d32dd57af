/*
 * An Autofac module that layers this app's own implementations over the base startup
 * registrations. It covers app-link settings, page configuration, the main page service, custom
 * settings, start actions, the landing page controller and two iOS settings views.
 */
using Beltetec.XF.Controllers;
using Beltetec.XF.Pages;
using Beltetec.XF.Services.Implementations;
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.XamlInjector;
using Xamarin.Forms;

namespace Beltetec.XF.AppStart
{
	public class BeltetecXfModule : StartupModule
	{
		public override string ModuleName => "BeltetecXfModule";
		
		protected override void RegisterServices(ContainerBuilder builder)
		{
			// The base registrations come first. In Autofac the last registration for a service
			// wins by default, so the registrations below replace any base defaults for the same
			// services.
			base.RegisterServices(builder);

			builder.RegisterType<BeltetecAppLinkConfiguration>()
				.As<IAppLinkConfiguration>()
				.InstancePerLifetimeScope();

			builder.RegisterType<BeltetecFormsPagesConfigurationManager>().As<IViewsConfigurationManager<IViewDefinition>>().SingleInstance();
			builder.RegisterType<BeltetecMainPageService>().As<IMainPageService>().InstancePerLifetimeScope();
			builder.RegisterType<CustomSettingsService>().As<ICustomSettingsService>().InstancePerLifetimeScope();
			// A single shared instance serves both IStartActions and IBootstrapData, so both
			// services resolve to the same object, and its constructor loads the age rating once.
			builder.RegisterType<BeltetecStartActions>().As<IStartActions>().As<IBootstrapData>().SingleInstance();
			builder.RegisterType<BeltetecLandingPageController>().As<LandingPageController>().InstancePerLifetimeScope();

			// These keyed registrations let views be resolved by XamlInjectorKeys values.
			// InstancePerLifetimeScope gives one view per scope rather than a new view on every
			// resolve.
			builder.RegisterType<BeltetecSettingsIosPortraitPageContent>()
				.Keyed<View>(XamlInjectorKeys.SettingsIosPortraitPageContent)
				.InstancePerLifetimeScope();

			builder.RegisterType<BeltetecSettingsIosLandscapePageContent>()
				.Keyed<View>(XamlInjectorKeys.SettingsIosLandscapePageContent)
				.InstancePerLifetimeScope();
		}
	}
}

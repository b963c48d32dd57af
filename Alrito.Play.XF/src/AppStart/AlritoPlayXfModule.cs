/*
 * Registers the app's own services in the Autofac container for this startup module. One
 * start-actions class is registered as a single shared instance under start-action and
 * bootstrap-data interfaces from two SDK namespaces, so every one of those interfaces resolves to
 * the same object. The bootstrap configuration manager and the main-page icon service get one
 * instance per lifetime scope, and the metadata service is wrapped by a decorator. Phones
 * additionally get a keyed banner layout service built with a fixed ratio.
 */
using Autofac;
using Alrito.Play.XF.Services.Implementations;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Services;
using System.Reactive.Linq;
using Alrito.Play.XF.AppStart;

namespace Alrito.Play.XF.AppStart
{
    /// <summary>
    /// All custom services should be registered and wired together through modules.
    /// </summary>
    public class AlritoPlayXfModule : Dordenor.Modules.Mobile.AppStart.StartupModule
    {
        public AlritoPlayXfModule()
        {
        }
         
        public override string ModuleName => "AlritoXf";

        /// <summary>
        /// Passed into BannerLayoutData for the keyed phone banner layout registered below.
        /// </summary>
        public const double Ratio45 = 0.80;

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // SingleInstance combined with several As calls means resolving any of these four
            // interfaces yields the same object, so state set through one is visible through the
            // others.
            builder
                .RegisterType<AlritoStartActions>()
                .As<Dordenor.Sdk.Abstractions.AppStart.IStartActions>()
                .As<Dordenor.Sdk.Abstractions.AppStart.IBootstrapData>()
                .As<VellaTix.Sdk.Abstractions.AppStart.IStartActions>()
                .As<VellaTix.Sdk.Abstractions.AppStart.IBootstrapData>()
                .SingleInstance();


            builder
                .RegisterType<AlritoBootstrapConfigurationManager>()
                .As<Dordenor.Sdk.Abstractions.Services.IBootstrapConfigurationManager>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<AlritoMainPageIconService>()
                .As<IMainPagePngIconService>()
                .InstancePerLifetimeScope();

            // Autofac wraps the existing IMetadataService registration with AlritoMetadataService,
            // which receives the inner service, so consumers get the decorator.
            builder.RegisterDecorator<AlritoMetadataService,IMetadataService>();

        }

        protected override void RegisterServicesForPhone(ContainerBuilder builder)
        {
            // The base phone registrations are kept first, and the keyed banner layout is added on
            // top of them.
            base.RegisterServicesForPhone(builder);

            // Resolvable only through the BannerExtravaganza key; the TypedParameter supplies the
            // BannerLayoutData constructor argument built from Ratio45, while any other
            // constructor arguments come from the container.
            builder.RegisterType<BannerLayoutSizeWithRatio>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerExtravaganza).WithParameter(new TypedParameter(typeof(BannerLayoutData), new BannerLayoutData(Ratio45)))
                .InstancePerLifetimeScope();
        }
    }
}

using Autofac;
using Belberel.Sdk.Abstractions.Services;
using Belberel.Sdk.Portable.Services;
using Belberel.Sdk.Portable.Services.Implementations;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.AppStart
{
    /// <summary>
    /// Startup module of Belberel.Sdk.Portable: registers this assembly's classes under the VellaTix
    /// interfaces (the user manager, the metadata service, bootstrap and the player's helpers).
    /// Load it after CalleLinPortableModule, whose API clients these classes use.
    /// </summary>
    public class BelberelSdkPortableModule : StartupModule
    {
        public override string ModuleName => "BelberelSdkPortable";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);

            // One user session per app run; the social sign-in views reach it as IUserManagerAdapterService, the
            // response handler as the handler of a refused token.
            builder.RegisterType<UserManager>().As<IUserManager>().As<Belberel.Social.Abstractions.Services.IUserManagerAdapterService>()
                .As<Dordenor.Sdk.Abstractions.Services.IExpiredSessionHandler>().SingleInstance();
            builder.RegisterType<MetadataService>().As<IMetadataService>().InstancePerLifetimeScope();
            builder.RegisterType<BootstrapApiService>().As<IBootstrapApiService>().As<Dordenor.Sdk.Abstractions.Services.IBootstrapApiService>().InstancePerDependency();
            builder.RegisterType<BootstrapCmsManager>().As<IBootstrapCmsManager>().InstancePerLifetimeScope();
            builder.RegisterType<AdultContentManager>().As<IAdultContentManager>().InstancePerLifetimeScope();
            builder.RegisterType<ActionProvider>().As<IActionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<CapApiService>().As<ICapApiService>().InstancePerLifetimeScope();
            // Rights, products and purchases (the purchase jobs resolve it).
            builder.RegisterType<UserTransactionsService>().As<IUserTransactionsService>().InstancePerLifetimeScope();

            // Playback: content rights, CAP session pings, cast rights, touches on the player, timeshift, playback trackers.
            builder.RegisterType<AcquireContentParser>().As<IAcquireContentParser>().InstancePerLifetimeScope();
            builder.Register(c => new AutoMapper.MapperConfiguration(cfg => cfg.AddProfile(new Mappers.AcquireContentProfile(c.Resolve<VellaTix.Sdk.Abstractions.Data.DrmDescription>()))).CreateMapper())
                .As<AutoMapper.IMapper>().SingleInstance();
            builder.RegisterType<AcquireContentManager>().As<IAcquireContentManager>().InstancePerLifetimeScope();
            builder.RegisterType<CapService>().As<ICapService>().InstancePerLifetimeScope();
            builder.RegisterType<CastAcquireContentManager>().As<ICastAcquireContentManager>().InstancePerLifetimeScope();
            builder.RegisterType<BlockedAuditionOnPlayerManager>().As<IBlockedAuditionOnPlayerManager>().InstancePerLifetimeScope();
            builder.RegisterType<TouchManager>().As<ITouchManager>().InstancePerLifetimeScope();
            builder.RegisterType<TimeshiftManager>().As<ITimeshiftManager>().InstancePerLifetimeScope();
            builder.RegisterType<TrackersManager>().As<ITrackersManager>().InstancePerLifetimeScope();
        }
    }
}

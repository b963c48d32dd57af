// The live-data layer of the home pages (029 LiveDataRepository, LiveDataFactory,
// BannersLiveDataFactory, EpgDtoRepository over TilesDtoRepository) as the portable module joins
// them, over the real API clients and HTTP core against the server stand-in; the platform services
// (images, metadata texts, screen) are plain fakes.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Tiles;

namespace Tests.Home
{
    /// <summary>
    /// Builds the container for the home pages' live data, with real repositories and API services
    /// and fakes for the platform-facing services.
    /// </summary>
    public static class HomeStack
    {
        /// <summary>
        /// The caller's registrations run first; in Autofac a later registration for the same
        /// service becomes the default, so a registration passed in for a service listed below is
        /// overridden by the one below.
        /// </summary>
        public static PortableStack New(Action<ContainerBuilder> more = null) => new PortableStack(register: builder =>
        {
            more?.Invoke(builder);
            // One database per container, shared by every repository that resolves it; its
            // sqLiteService argument is whatever PortableStack.NewDbFiles() returns when this
            // lambda runs.
            builder.RegisterType<LiveDataDb>().As<ILiveDataDb>().SingleInstance()
                .WithParameter("sqLiteService", PortableStack.NewDbFiles());
            builder.RegisterType<VellaTixTilesMap>().As<ITilesMap>();
            builder.RegisterType<TilesJsonSerializerSettings>().AsSelf();
            builder.RegisterType<TilesApiService>().As<ITilesApiService>();
            builder.RegisterType<RecommendationApiService>().As<IRecommendationApiService>();
            builder.RegisterType<PageApiService>().As<IPageApiService>();
            builder.RegisterType<BannersApiService>().As<IBannersApiService>();
            builder.RegisterType<BannersRepository>().As<VellaTix.Sdk.Portable.Repositories.IBannersService>();
            // Instances are registered, so every resolve in the container gets the same fake
            // object.
            builder.RegisterInstance(Fake<INetworkPvrRecordingsManager>.Create());
            builder.RegisterInstance(Fake<ILocalPvrRecordingsManager>.Create());
            builder.RegisterInstance(Fake<IContinueContentsManager>.Create());
            builder.RegisterInstance(Fake<ILiveDataImagesMapper>.Create());
            builder.RegisterInstance(Fake<IScreenDimensionsManager>.Create());
            builder.RegisterInstance(Fake<IRegionManager>.Create());
            builder.RegisterInstance(Fake<IDeviceConfig>.Create());
            // GetMainImage answers with the first image of the list passed as its first argument,
            // or null when that list is null or empty; for a list of two images it returns the
            // first.
            builder.RegisterInstance(Fake<IMetadataService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetMainImage"] = a => ((IList<TileImage>)a[0])?.FirstOrDefault(),
            }));
            // Only the WithoutContent key is registered here, so no other banner kind has a data
            // service in this stack.
            builder.RegisterType<BannerDataService>().Keyed<IBannerDataService>(BannerDataServiceType.WithoutContent);
            builder.RegisterType<TilesDtoApiService>().AsSelf();
            builder.RegisterType<TilesDtoRepository>().As<ITilesDtoRepository>();
            builder.RegisterType<EpgDtoRepository>().As<IEpgDtoRepository>();
            builder.RegisterType<LiveDataFactory>().As<ILiveDataFactory>();
            builder.RegisterType<BannersLiveDataFactory>().As<IBannersLiveDataFactory>();
            builder.RegisterType<LiveDataRepository>().As<ILiveDataRepository>();
        });
    }
}

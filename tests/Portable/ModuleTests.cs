// The portable layer's startup module (029 CalleLinPortableModule): every service it registers can be
// built once the services other parts register (platform, strings, user manager, player, ...) are there.
// Those are stood in for by fakes here; the test lists them, so a service 029 should register but does
// not shows up as a new name in the list.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Autofac.Core.Registration;
using VellaTix.Sdk.Portable.AppStart;
using Xunit;

namespace Tests.Portable
{
    public class ModuleTests
    {
        /// <summary>Registers a fake for any interface (or parameterless class) nothing registered, and records it.</summary>
        private sealed class StandIns : IRegistrationSource
        {
            public HashSet<string> Faked { get; } = new HashSet<string>();
            public bool IsAdapterForIndividualComponents => false;

            public IEnumerable<IComponentRegistration> RegistrationsFor(Service service, Func<Service, IEnumerable<ServiceRegistration>> registrationAccessor)
            {
                if (!(service is IServiceWithType typed) || registrationAccessor(service).Any())
                    return Enumerable.Empty<IComponentRegistration>();
                var type = typed.ServiceType;
                if (type.FullName == null || type.FullName.StartsWith("System") || type.FullName.StartsWith("Autofac") || type.IsGenericTypeDefinition
                    || !(type.IsInterface || (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)))
                    return Enumerable.Empty<IComponentRegistration>();
                Faked.Add(type.FullName);
                Func<object> make = type.IsInterface
                    ? () => typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create), 2, Type.EmptyTypes).MakeGenericMethod(type, typeof(Fake<>).MakeGenericType(type)).Invoke(null, null)
                    : () => Activator.CreateInstance(type);
                return new[] { RegistrationBuilder.ForDelegate(type, (c, p) => make()).As(service).SingleInstance().CreateRegistration() };
            }
        }

        // What other parts provide (and the portable layer only uses).
        private static readonly string[] ProvidedElsewhere =
        {
            "Belberel.Social.Abstractions.Services.IAccountViewsService",
            "Belberel.Social.Abstractions.Services.ISocialLoginService",
            "Dordenor.Modules.Mobile.Tiles.ITilesConfiguration",
            "Dordenor.Sdk.Abstractions.Data.AppSettings",
            "Dordenor.Sdk.Abstractions.Services.IAlertService",
            "Dordenor.Sdk.Abstractions.Services.IConnectionStateManager",
            "Dordenor.Sdk.Abstractions.Services.IDevicePlatform",
            "Dordenor.Sdk.Abstractions.Services.IServiceModeService",
            "Dordenor.Sdk.Abstractions.Services.IStringsService",
            "Dordenor.Sdk.Abstractions.Services.IUnknownErrorManager",
            "Dordenor.Sdk.Portable.Services.ISentryClient",
            "VellaTix.Sdk.Abstractions.Infrastructure.IPlayerLayerContainer",
            "VellaTix.Sdk.Abstractions.Services.IAlertService",
            "VellaTix.Sdk.Abstractions.Services.IAnalyticsService",
            "VellaTix.Sdk.Abstractions.Services.IAssetPlayerService",
            "VellaTix.Sdk.Abstractions.Services.IBannerDataService",
            "VellaTix.Sdk.Abstractions.Services.IBannerLayoutTemplateMapper",
            "VellaTix.Sdk.Abstractions.Services.IChromecastService",
            "VellaTix.Sdk.Abstractions.Services.IConnectionStateManager",
            "VellaTix.Sdk.Abstractions.Services.IDeviceInfo",
            "VellaTix.Sdk.Abstractions.Services.IMetadataService",
            "VellaTix.Sdk.Abstractions.Services.IPlayerEventFactory",
            "VellaTix.Sdk.Abstractions.Services.IPlayerInitializer",
            "VellaTix.Sdk.Abstractions.Services.IPlayerLogic",
            "VellaTix.Sdk.Abstractions.Services.IPlayerManagerService",
            "VellaTix.Sdk.Abstractions.Services.IPlayerMeasurementsCalculator",
            "VellaTix.Sdk.Abstractions.Services.IPlayerService",
            "VellaTix.Sdk.Abstractions.Services.IRestartAppService",
            "VellaTix.Sdk.Abstractions.Services.IScreenDimensionsManager",
            "VellaTix.Sdk.Abstractions.Services.IServiceModeService",
            "VellaTix.Sdk.Abstractions.Services.ISettingsManager",
            "VellaTix.Sdk.Abstractions.Services.IStringsService",
            "VellaTix.Sdk.Abstractions.Services.ITaskManager",
            "VellaTix.Sdk.Abstractions.Services.ITimeshiftManager",
            "VellaTix.Sdk.Abstractions.Services.IToastService",
            "VellaTix.Sdk.Abstractions.Services.ITrackersManager",
            "VellaTix.Sdk.Abstractions.Services.IUserManager",
            "VellaTix.Sdk.Abstractions.Services.IUserTransactionsService",
            "VellaTix.Sdk.Portable.Repositories.LiveData.ILiveDataRepository",
            "Dordenor.Sdk.Portable.Services.ISqLiteService",
            // The player's states, which the platform module registers by name.
            "VellaTix.Sdk.Abstractions.Data.IPlayerStateConfiguration",
        };

        [Fact]
        public void EveryServiceOfTheModuleCanBeBuiltWithTheOtherPartsServices()
        {
            var standIns = new StandIns();
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CalleLinPortableModule());
            builder.RegisterSource(standIns);
            // Not disposed: disposing would run the services' clean-up against the fakes' empty answers.
            var container = builder.Build();

            var unbuildable = new List<string>();
            foreach (var registration in container.ComponentRegistry.Registrations.ToList())
            {
                foreach (var service in registration.Services)
                {
                    try
                    {
                        container.BeginLifetimeScope().ResolveService(service);
                    }
                    catch (Exception e)
                    {
                        var inner = e;
                        while (inner.InnerException != null)
                            inner = inner.InnerException;
                        // A constructor that throws on a fake's empty answer is not a registration gap;
                        // a constructor no registered service can satisfy is.
                        if (inner is DependencyResolutionException)
                            unbuildable.Add(registration.Activator.LimitType.Name);
                    }
                }
            }

            // ProxyCommand takes its command name when built; MediaFormatFinder takes the platform's DrmDescription.
            Assert.Equal(new[] { "MediaFormatFinder", "ProxyCommand" }, unbuildable.Distinct().OrderBy(n => n));
            Assert.Empty(standIns.Faked.Except(ProvidedElsewhere).OrderBy(n => n));
        }
    }
}

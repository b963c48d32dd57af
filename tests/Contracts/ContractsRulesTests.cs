// Rules of the contract parts that the HTTP layer and the app's start rest on: how a service
// response reports success and errors (006, 009, 023), that a response keeps its result over JSON,
// the JSON converters (006, 023), field translation (015), the registration conventions of the
// startup modules (010) and the SDK's thread-safe collection and request data (016).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Autofac;
using Dordenor.Belberel.User.Contracts;
using Dordenor.Belberel.User.Messages;
using Dordenor.Common;
using Dordenor.Common.Contracts;
using Dordenor.Common.Converters;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Infrastructure;
using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Modules.Mobile.Tiles;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Contracts
{
    /// <summary>
    /// Each test pins one contract rule by building the objects directly and checking what they
    /// report. The Sample namespaces below supply the types that the startup module's conventions
    /// must find or skip.
    /// </summary>
    public class ContractsRulesTests
    {
        [Fact]
        public void ServiceResponse_SuccessAndErrorHelpers_SetCodeCodenameAndSuccess()
        {
            // The static helper gives a successful result with no message codename.
            var ok = ServiceResponse<SetUserProductsResponse>.Success();
            Assert.True(ok.Result.Success);
            Assert.Equal(ServiceErrors.ErrorCodes.NoError, ok.Result.Code);
            Assert.Null(ok.Result.MessageCodename);

            // Error, called after Success on the same response, wins: failure, the error code, the
            // general codename and the given text as details.
            var error = new SetUserProductsResponse().Success().Error("boom");
            Assert.False(error.Result.Success);
            Assert.Equal(ServiceErrors.ErrorCodes.Error, error.Result.Code);
            Assert.Equal("general_error", error.Result.MessageCodename);
            Assert.Equal("boom", error.Result.MessageDetails);
        }

        [Fact]
        public void Json_ResponseKeepsItsResult_AndConvertersRoundTrip()
        {
            // The result is set before serialization, and the round trip shows all four of its
            // fields survive alongside the response's own data.
            var sent = new GetSpaceDataResponse { Enabled = true, SpaceCodename = "kids" }.Error().ServiceNotAvailable("later");
            var read = JsonConvert.DeserializeObject<GetSpaceDataResponse>(JsonConvert.SerializeObject(sent));
            Assert.Equal((false, 7, "service_not_available", "later"),
                (read.Result.Success, read.Result.Code, read.Result.MessageCodename, read.Result.MessageDetails));
            Assert.Equal("kids", read.SpaceCodename);

            var drm = new DrmLicenseAcquisitionInfo { DrmSystem = DrmSystemType.Widevine, LicenseServerUrl = "lic" };
            var drmJson = JsonConvert.SerializeObject(drm);
            // The enum is written by its name rather than its number and is read back from that
            // name.
            Assert.Contains("\"DrmSystem\":\"Widevine\"", drmJson);
            Assert.Equal(DrmSystemType.Widevine, JsonConvert.DeserializeObject<DrmLicenseAcquisitionInfo>(drmJson).DrmSystem);

            // The converter uses the given format in both directions.
            var settings = new JsonSerializerSettings { Converters = { new TimeSpanJsonConverter(@"hh\:mm\:ss") } };
            var span = new TimeSpan(1, 2, 3);
            var spanJson = JsonConvert.SerializeObject(span, settings);
            Assert.Equal("\"01:02:03\"", spanJson);
            Assert.Equal(span, JsonConvert.DeserializeObject<TimeSpan>(spanJson, settings));
            // A string the format cannot parse reads as TimeSpan.Zero instead of throwing.
            Assert.Equal(TimeSpan.Zero, JsonConvert.DeserializeObject<TimeSpan>("\"soon\"", settings));
        }

        [Fact]
        public void Translate_UsesTheContextLanguage_OnlyWhenEnabledAndNotRaw()
        {
            // Only "pl" has a table. The first argument is the key and the second is what comes
            // back when no translation applies.
            var translations = new TranslationDictionary(new[] { "pl" });
            translations["pl"]["Title"] = "Tytuł";
            // The context is shared state, so each step below sets it before asserting, and the
            // raw flag is reset to null afterwards.
            var context = TranslationContext.TranslationContextCurrent;
            context.CultureInfo = new CultureInfo("pl-PL");

            context.EnableMessageTranslation = true;
            Assert.Equal("Tytuł", translations.Translate("Title", "Title"));
            // A key missing from the table returns the fallback.
            Assert.Equal("Name", translations.Translate("Name", "Name"));
            // A null dictionary is accepted as the receiver and returns the fallback.
            Assert.Equal("x", ((TranslationDictionary)null).Translate("Title", "x"));

            // en-GB has no table, so the fallback wins.
            context.CultureInfo = new CultureInfo("en-GB");
            Assert.Equal("Title", translations.Translate("Title", "Title"));

            context.CultureInfo = new CultureInfo("pl-PL");
            // Raw serialization overrides an enabled translation even when the culture has a
            // table.
            RawSerializationContext.RequireRawSerialization = true;
            Assert.Equal("Title", translations.Translate("Title", "Title"));
            RawSerializationContext.RequireRawSerialization = null;

            context.EnableMessageTranslation = false;
            Assert.Equal("Title", translations.Translate("Title", "Title"));
        }

        [Fact]
        public void StartupModule_RegistersTypesByNamespaceAndNameConventions()
        {
            DeviceConfiguration.SetConfiguration(DevicePlatform.Android, DeviceIdiom.Phone);
            var builder = new ContainerBuilder();
            // The sample module adds nothing but its name, so every registration checked below
            // comes from StartupModule's conventions.
            builder.RegisterModule(new Sample.SampleStartupModule());
            using var container = builder.Build();

            // A controller directly in the Controllers namespace is registered, one in a nested
            // namespace is not, and view models are not registered.
            Assert.True(container.IsRegistered<Sample.Controllers.SampleController>());
            Assert.False(container.IsRegistered<Sample.Controllers.Inner.NestedController>());
            Assert.False(container.IsRegistered<Sample.ViewModels.SampleViewModel>());
            // Commands are registered as ICommand services named by their type name.
            Assert.IsType<Sample.Commands.OpenCommand>(container.ResolveNamed<ICommand>("OpenCommand"));
            Assert.Contains(container.Resolve<IEnumerable<IProfile>>(), p => p is Sample.Profiles.SampleProfile);
            Assert.Contains(container.Resolve<IEnumerable<ITilesConfiguration>>(), c => c is Sample.Tiles.Configurations.SampleConfiguration);
        }

        [Fact]
        public void SdkData_CollectionIgnoresOutOfRangeIndexes_AndReportsItemChanges()
        {
            var item = new Sample.Item();
            var list = new ThreadSafeObservableCollection<Sample.Item>(new[] { new Sample.Item(), item });
            var events = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => events.Add(e);

            // An out-of-range RemoveAt and an out-of-range indexer set are both ignored, with no
            // exception and no event.
            list.RemoveAt(5);
            list[7] = new Sample.Item();
            Assert.Equal(2, list.Count);
            Assert.Empty(events);

            item.Name = "changed";
            // A property change on a contained item is raised as a Replace at that item's index,
            // here 1.
            var replace = Assert.Single(events);
            Assert.Equal((NotifyCollectionChangedAction.Replace, 1), (replace.Action, replace.NewStartingIndex));

            // After removal the item's changes raise nothing, so the collection stops listening to
            // items it no longer holds.
            list.Remove(item);
            events.Clear();
            item.Name = "again";
            Assert.Empty(events);

            // ApiVersion gains a trailing slash and defaults to "v1/".
            Assert.Equal("v2/", new ApiRequestData<object> { ApiVersion = "v2" }.ApiVersion);
            Assert.Equal("v1/", new ApiRequestData<object>().ApiVersion);
        }
    }
}

namespace Tests.Contracts.Sample
{
    /// <summary>
    /// Supplies only the module name; the convention test relies on it adding nothing else.
    /// </summary>
    public class SampleStartupModule : StartupModule
    {
        public override string ModuleName => "Sample";
    }

    /// <summary>
    /// Raises PropertyChanged on every set with no equality check, which is what lets the
    /// collection test see a Replace.
    /// </summary>
    public class Item : INotifyPropertyChanged
    {
        private string name;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get => name;
            set { name = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name))); }
        }
    }
}

namespace Tests.Contracts.Sample.Controllers
{
    public class SampleController { }
}

namespace Tests.Contracts.Sample.Controllers.Inner
{
    /// <summary>
    /// Its namespace is one level below Controllers, and the test expects it left unregistered.
    /// </summary>
    public class NestedController { }
}

namespace Tests.Contracts.Sample.ViewModels
{
    public class SampleViewModel { }
}

namespace Tests.Contracts.Sample.Commands
{
    /// <summary>
    /// Does nothing; it exists only to be found and registered under its type name.
    /// </summary>
    public class OpenCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) { }
    }
}

namespace Tests.Contracts.Sample.Profiles
{
    /// <summary>
    /// An empty profile that the test expects among all resolved IProfile services.
    /// </summary>
    public class SampleProfile : IProfile
    {
        public void Configure() { }
    }
}

namespace Tests.Contracts.Sample.Tiles.Configurations
{
    /// <summary>
    /// An empty tiles configuration that the test expects among all resolved ITilesConfiguration
    /// services.
    /// </summary>
    public class SampleConfiguration : ITilesConfiguration
    {
        public IEnumerable<TileDescription> LoadTilesDescription() => Enumerable.Empty<TileDescription>();
        public IEnumerable<TileLayoutDescription> LoadTilesLayouts() => Enumerable.Empty<TileLayoutDescription>();
    }
}

/*
 * Exposes the by-channels TV guide view model under its own type and adds no behavior. Its
 * constructor takes the same fourteen dependencies as the base constructor and passes them through
 * unchanged, in the same order. All state, commands and loading logic therefore come from the base
 * class, so changing this type alone changes nothing about how the guide behaves.
 */
namespace VellaTix.Sdk.XF.ViewModels
{
    using Autofac;
    using VellaTix.Sdk.Abstractions.Infrastructure;
    using VellaTix.Sdk.Abstractions.Services;
    using VellaTix.Sdk.Portable.Data;
    using VellaTix.Sdk.Portable.RealmDb;
    using VellaTix.Sdk.Portable.Repositories.LiveData;
    using VellaTix.Sdk.Portable.Services;
    using VellaTix.Sdk.XF.Services;

    public class OneTvGuideByChannelsViewModel : TvGuideByChannelsViewModel
    {
        /// <summary>
        /// Every parameter goes to the base in the order it arrives, and the body is empty. If the
        /// base constructor adds, removes or reorders parameters, this list must change with it.
        /// </summary>
        public OneTvGuideByChannelsViewModel(
            IServerTime serverTime,
            ITilesDtoDb tilesDtoDb,
            ILiveDataRepository liveDataRepository,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContextMenuService contextMenuService,
            IChannelsListFilter channelsListFilter,
            INavigationService navigationService,
            ILiveDataDb liveDataDb,
            ILocalizationService localizationService,
            IStringsService stringsService,
            ILifetimeScope lifetimeScope,
            IAssetNavigationService assetNavigationService,
            IPrimeTimeService primeTimeService,
            IDayFormatService dayFormatService)
            : base(
                serverTime,
                tilesDtoDb,
                liveDataRepository,
                configurationContainer,
                contextMenuService,
                channelsListFilter,
                navigationService,
                liveDataDb,
                localizationService,
                stringsService,
                lifetimeScope,
                assetNavigationService,
                primeTimeService,
                dayFormatService)
        {
        }
    }
}

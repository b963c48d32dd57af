/*
 * Routes a tap on a carousel's subheader arrow to a destination page. ExecuteAsync checks which of
 * two live-data types it was given. For a list-of-lists carousel it picks a branch by SectionType
 * in a fixed order: Now on TV, then the network recording sections, then NowOnTvChannel headers,
 * which are only logged, then a collection page or the section's own content. For a search
 * carousel it hands the work to a command resolved by name from the Autofac scope.
 */
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;
using System.Threading.Tasks;
using Autofac;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// Takes a plain object because it accepts two unrelated carousel types. Anything else passes
    /// through ExecuteAsync without effect.
    /// </summary>
    public class NavigateFromCarouselCommand : AsyncCommand<object>
    {
        private readonly INavigationService navigationService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        /// <summary>
        /// Kept so the search-result command can be resolved each time it is needed.
        /// </summary>
        private readonly ILifetimeScope scope;
        private readonly ITabbedPageManager tabbedPageManager;

        /// <summary>
        /// The dependencies are stored without null checks, so a missing one only fails when the
        /// branch that uses it runs.
        /// </summary>
        public NavigateFromCarouselCommand(INavigationService navigationService,
                                           IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                           ILifetimeScope scope,
                                           ITabbedPageManager tabbedPageManager)
        {
            this.navigationService = navigationService;
            this.configurationContainer = configurationContainer;
            this.scope = scope;
            this.tabbedPageManager = tabbedPageManager;
        }

        /// <summary>
        /// Only carousels whose subheader arrow is visible navigate. Any other object is ignored.
        /// </summary>
        public async override Task ExecuteAsync(object modelObj)
        {
            // A hidden arrow fails this test, and control moves on to the search-carousel test
            // below. If that also fails, the method returns without navigating.
            if (modelObj is ListOfListsCarouselLiveData model && model.IsSubheaderArrowVisible)
            {
                // Now on TV prefers switching to an existing tab over pushing a duplicate page.
                if (model.SectionType == SectionType.NowOnTv)
                {
                    if (tabbedPageManager.ContainsControllerInTab(typeof(NowOnTvViewModel)))
                    {
                        // The bool returned by the tab switch is ignored. If the switch fails, no
                        // page is pushed instead.
                        await tabbedPageManager.GoToTabAsync(typeof(NowOnTvViewModel));
                    }
                    else
                    {
                        await navigationService.NavigationPages.NavigateToAsync("NowOnTv").ConfigureAwait(false);
                    }
                }
                else if (configurationContainer.Configuration.IsNetworkPvrEnabled
                    && (model.SectionType == SectionType.NPVR
                    || model.SectionType == SectionType.SoonFirst
                    || model.SectionType == SectionType.LastRecorded))
                {
                    // LastRecorded shows ended recordings. NPVR and SoonFirst show recordings
                    // whose initiation succeeded.
                    var recordingStatus = model.SectionType == SectionType.LastRecorded
                                        ? RecordingStatus.ENDED
                                        : RecordingStatus.INITIATION_SUCCEEDED;

                    // The recording status is passed directly as the navigation parameter, so the
                    // NetworkRecordings page receives only this filter value. For example, a
                    // SoonFirst carousel sends INITIATION_SUCCEEDED.
                    await navigationService.NavigationPages.NavigateToAsync("NetworkRecordings", recordingStatus)
                                                           .ConfigureAwait(false);
                }
                else if (model.SectionType == SectionType.NowOnTvChannel)
                {
                    // This header never navigates. Only this log line is written.
                    Logger.WriteLine("Ignoring navigation from invalid header");
                }
                else
                {
                    // A carousel backed by a collection or category algorithm opens the Collection
                    // page with the portal name as title. Any other carousel opens its own section
                    // content.
                    if (model.AlgorithmParameters != null && (!string.IsNullOrWhiteSpace(model.AlgorithmParameters.CollectionCodename)
                                                              || !string.IsNullOrWhiteSpace(model.AlgorithmParameters.CategoryCodename)))
                    {
                        // The carousel's algorithm parameters are passed whole. A carousel with
                        // only CategoryCodename set still opens the Collection page, not Vods.
                        // This is also where NPVR, SoonFirst and LastRecorded carousels end up
                        // when network PVR is disabled, provided they carry such parameters.
                        var pageParameters = new VodsPageParameters("Collection", model.AlgorithmParameters)
                        {
                            Title = model.PortalName
                        };

                        await navigationService.NavigationPages.NavigateToAsync("Collection", pageParameters)
                                                               .ConfigureAwait(false);
                    }
                    else
                    {
                        // The carousel model is the page parameter, so the SectionContent page
                        // gets the whole carousel rather than a codename.
                        await navigationService.NavigationPages
                                               .NavigateToAsync("SectionContent", model)
                                               .ConfigureAwait(false);
                    }
                }
            }
            else if (modelObj is SearchCarouselLiveData searchCarouselLiveData && searchCarouselLiveData.IsSubheaderArrowVisible)
            {
                // The search command is resolved at execution time from the injected scope rather
                // than held as a dependency.
                var searchResultNavigationCommand = scope.Resolve<ICommandFactory>().GetCommand("GoToSearchConcreteResultPageCommand", scope);
                // The resolved command gets the search carousel itself. ExecuteAsync does not
                // await Execute, so it can finish before that command does.
                searchResultNavigationCommand.Execute(searchCarouselLiveData);
            }
        }
    }
}

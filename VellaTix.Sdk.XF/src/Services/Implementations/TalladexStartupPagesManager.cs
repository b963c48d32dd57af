/*
 * Drives the startup sequence of onboarding, then agreements, then messages, through a subject of
 * completed page types. Each Show method first subscribes a one-shot link to the next step. It
 * then either opens its modal or, when there is nothing to show, reports itself complete at once.
 * Modal pages report completion when the navigation service signals they closed, through the type
 * map that the constructor wires once. ShowOnboardingAsync starts the whole chain, and
 * ShowAgreementsAsync can start it from the middle.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TalladexStartupPagesManager : IStartupPagesManager
    {
        private readonly ICmsApiService cmsApiService;
        private readonly INavigationService navigationService;
        private readonly IUserMessageService userMessageService;
        private readonly IResponseHandler responseHandler;
        private readonly ILocalizationService localizationService;
        private readonly IUserManager userManager;

        /// <summary>
        /// A plain Subject keeps no history: a completion published with no subscriber is lost, so
        /// each link must be subscribed before the matching OnNext.
        /// </summary>
        private readonly ISubject<StartupPageType> whenPageCompleted
            = new Subject<StartupPageType>();
        /// <summary>
        /// What page has been displayed.
        /// </summary>
        public IObservable<StartupPageType> WhenPageCompleted
            => whenPageCompleted.AsObservable();

        public TalladexStartupPagesManager(
            INavigationService navigationService,
            IUserMessageService userMessageService,
            IUserManager userManager,
            ICmsApiService cmsApiService,
            IResponseHandler responseHandler,
            ILocalizationService localizationService)
        {
            this.navigationService = navigationService;
            this.userMessageService = userMessageService;
            this.cmsApiService = cmsApiService;
            this.responseHandler = responseHandler;
            this.localizationService = localizationService;
            this.userManager = userManager;
            SetupEvents();
        }

        public async Task ShowAgreementsAsync()
        {
            // Messages follow the agreements, also when the agreements step is started on its own
            // (after log-in).
            WhenPageCompleted.Where(t => t == StartupPageType.Agreements).Take(1).Subscribe(async _ =>
            {
                await ShowMessagesAsync().ConfigureAwait(false);
            });

            // Agreements are shown when the profile asks for the popup or lists agreement
            // codenames after login. A null profile counts as neither and completes the step
            // immediately.
            if ((userManager.UserProfile?.ShowAgreementsPopup == true) ||
                (userManager.UserProfile?.AgreementCodenamesAfterLogin?.Any() == true))
            {
                await Task.Delay(50).ConfigureAwait(false);
                // The continuation may be on a pool thread because of ConfigureAwait(false), so
                // the modal is opened on the main thread.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await navigationService.NavigationModals.OpenModalAsync("Agreements", false).ConfigureAwait(false);
                });
            }
            else
            {
                whenPageCompleted.OnNext(StartupPageType.Agreements);
            }
        }

        public async Task ShowOnboardingAsync()
        {
            // The link is subscribed before any OnNext below, otherwise a skipped onboarding
            // would not advance the chain. Take(1) makes each link fire once per call.
            WhenPageCompleted.Where(t => t == StartupPageType.Onboarding).Take(1).Subscribe(async _ =>
            {
                await ShowAgreementsAsync().ConfigureAwait(false);
            });

            // A stored flag skips onboarding and completes the step immediately, which moves the
            // chain on to agreements.
            if (Preferences.Get("WasOnBoardingShownToUser", false))
            {
                whenPageCompleted.OnNext(StartupPageType.Onboarding);
                return;
            }

            var lang = localizationService.GetApplicationLanguage();
            // For example, language "en" gives "onboarding-en-tablet" on a tablet and
            // "onboarding-en" on a phone.
            var categoryCodename = String.Format((Device.Idiom == TargetIdiom.Tablet) ? "onboarding-{0}-tablet" : "onboarding-{0}", lang);
            // Requests up to 20 preloaded image-stack contents, ordered by start of availability,
            // newest first.
            var response = await cmsApiService.GetContentsAsync(new GetContentsArgs()
            {
                Limit = 20,
                CategoryCodenames = new[] { categoryCodename },
                ContentFlags = ContentFlags.Preload,
                Sort = ContentsOrder.StartContentAvailabilityDesc,
                Type = PageContentType.ImagesToStack
            }).ConfigureAwait(false);

            // A missing API response still completes the step, so agreements and messages follow.
            if (response.ApiResponse == null)
            {
                whenPageCompleted.OnNext(StartupPageType.Onboarding);
                return;
            }

            // Only the first callback publishes a completion. The other two are empty, so on those
            // paths the chain stops at onboarding.
            await responseHandler.HandleAsync<GetPageContentsResult>(response,
            () =>
            {
                // At least one item opens the onboarding modal with those contents, and its
                // closing completes the step later; zero items complete it at once.
                if (response.ApiResponse.Pagination.TotalItems >= 1)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await navigationService.NavigationModals.OpenModalAsync<OnboardingPage>(response.ApiResponse.Contents).ConfigureAwait(false);
                    });
                }
                else
                {
                    whenPageCompleted.OnNext(StartupPageType.Onboarding);
                }
            },
            () =>
            {
            },
            () =>
            {
            }).ConfigureAwait(false);
        }

        void SetupEvents()
        {
            // Both platform agreement pages map to the same step, so either one closing advances
            // the chain to messages.
            var pageTypes = new Dictionary<Type, StartupPageType>()
            {
                [typeof(LoginPage)] = StartupPageType.Login,
                [typeof(AgreementsAndroidPage)] = StartupPageType.Agreements,
                [typeof(AgreementsIosPage)] = StartupPageType.Agreements,
                [typeof(OnboardingPage)] = StartupPageType.Onboarding,
            };

            // Matches on the exact runtime type, so a subclass of one of these pages is not mapped
            // and its closing publishes nothing.
            navigationService.WhenPageClosed.Where(p => pageTypes.Keys.Contains(p.GetType())).Subscribe(p =>
            {
                whenPageCompleted.OnNext(pageTypes[p.GetType()]);
            });
        }

        public async Task ShowMessagesAsync()
        {
            // A null profile or a null message list passes an empty list instead.
            var messages = userManager.UserProfile?.Messages ?? new List<MessageResult>();
            await userMessageService.GetUserMessagesAndMarkAsReadAsync(messages).ConfigureAwait(false);
        }
    }
}

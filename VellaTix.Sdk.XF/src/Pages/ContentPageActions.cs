/*
 * Holds lifecycle handling for a content page. Each instance is created with one page and opens
 * its own Autofac lifetime scope, from which it resolves the services it uses. Appearing,
 * disappearing and back-button calls update the page tracker, add a Sentry breadcrumb, and forward
 * to whichever lifecycle interfaces the page's BindingContext implements, including controller
 * timers. On Android, pressing back on a root page shows a toast. A second press within three
 * seconds closes the app when the combined back-button result is false. DisposePage clears the
 * binding context, disposes the scope and walks the content tree to dispose controls; after that,
 * SetNavigationParameter, OnAppearingAsync and analytics tracking return early.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Utils;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Logger = VellaTix.Sdk.Abstractions.Infrastructure.Logger;

namespace VellaTix.Sdk.XF.Pages
{
    public class ContentPageActions
    {
        /// <summary>
        /// Time the close toast was last shown. Its default value is far in the past, so the first
        /// press always counts as a new press.
        /// </summary>
        private DateTimeOffset backButtonPressedTime;

        /// <summary>
        /// Window in seconds in which a second back press closes the app.
        /// </summary>
        private const int TimeToastDuration = 3;

        private ContentPage page;

        private readonly ISentryClient sentryClient;
        private readonly IPageTrackerService pageTrackerService;
        /// <summary>
        /// Lazy, so the connection manager is only created when OnAppearingAsync first reads it.
        /// </summary>
        private readonly Lazy<IConnectionStateManager> connectionStateManager;
        private readonly IScrollPositionSaver scrollPositionSaver;
        private readonly IServerTime serverTime;

        public ContentPageActions(ContentPage page)
        {
            this.page = page;
            // This instance owns the scope. Clean disposes it and sets Scope to null.
            this.Scope = AppContainer.Container.BeginLifetimeScope();
            this.sentryClient = this.Scope.Resolve<ISentryClient>();
            this.pageTrackerService = this.Scope.Resolve<IPageTrackerService>();
            this.connectionStateManager = this.Scope.Resolve<Lazy<IConnectionStateManager>>();
            this.scrollPositionSaver = this.Scope.Resolve<IScrollPositionSaver>();
            this.serverTime = this.Scope.Resolve<IServerTime>();
            LogBreadcrumb("page.create", new System.Collections.Generic.Dictionary<string, string>
            {
                {"to", this.page.ToString()}
            });
        }

        public ILifetimeScope Scope { get; private set; }
        public bool Disposed { get; private set; }

        /// <summary>
        /// Null parameters and calls after disposal are ignored. The parameter reaches the binding
        /// context only if it implements INavigationParameter.
        /// </summary>
        public void SetNavigationParameter(object parameter)
        {
            if (parameter == null || this.Disposed)
            {
                return;
            }
            
            if (this.page.BindingContext is INavigationParameter navigationParameter)
            {
                navigationParameter.SetParameter(parameter);
            }

            // A failure to serialize the parameter for the breadcrumb is swallowed, so the caller
            // does not see it.
            try
            {
                LogBreadcrumb("page.parameterset", new System.Collections.Generic.Dictionary<string, string>
                {
                    {"to", this.page.ToString()},
                    {"parameter", JsonConvert.SerializeObject(parameter)}
                });
            }
            catch (Exception)
            {
                
            }
        }

        public void UpdateCurrentPage()
        {
            this.pageTrackerService.UpdateCurrentPage(this.page);
        }

        public async Task OnAppearingAsync()
        {
            if (this.Disposed)
            {
                return;
            }
            Logger.WriteLine($"{this.page} - {this.page?.Title}");
            this.pageTrackerService.UpdateCurrentPage(this.page);
            scrollPositionSaver.InitializeNativeGridViewEvents(this.page, true);
            LogBreadcrumb("page.onappearing.start", new System.Collections.Generic.Dictionary<string, string>
            {
                {"to", this.page.ToString()},
                {"isOnline", this.connectionStateManager.Value.IsConnectedToInternet.ToString()}
            });
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // When offline, the binding-context hooks and the timer are skipped. The finally
                // block still logs the end breadcrumb, and the method returns before analytics
                // tracking.
                if (!this.connectionStateManager.Value.IsConnectedToInternet)
                {
                    return;
                }

                // The order is the synchronous hook, then the async hook, then the controller
                // timer.
                if (this.page.BindingContext is IAppearing appearing)
                {
                    appearing.OnAppearing();
                }

                if (this.page.BindingContext is IAppearingAsync bindingAppearing)
                {
                    await bindingAppearing.OnAppearingAsync().ConfigureAwait(false);
                }

                if (this.page.BindingContext is IBaseControllerInternal controller)
                {
                    controller.StartTimer();
                }
            }
            catch (ObjectDisposedException) { }
            catch (OperationCanceledException) { }
            finally
            {
                stopwatch.Stop();
                LogBreadcrumb("page.onappearing.end", new System.Collections.Generic.Dictionary<string, string>
                {
                    {"to", this.page.ToString()},
                    {"duration", stopwatch.Elapsed.ToString()}
                });
            }

            // Clean sets Scope to null, and analytics tracking resolves its services from the
            // scope.
            if (this.Scope == null)
            {
                return;
            }

            try
            {
                this.TrackAnalyticsScreen();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public async Task OnDisappearingAsync(bool onSleep = false)
        {
            Logger.WriteLine($"{this.page} - {this.page?.Title}");
            this.scrollPositionSaver.InitializeNativeGridViewEvents(this.page, false);
            this.pageTrackerService.UpdatePreviousPage(this.page);
            LogBreadcrumb("page.ondisappearing", new System.Collections.Generic.Dictionary<string, string>
            {
                {"from", this.page.ToString()}
            });

            // The onSleep flag skips only the synchronous hook; the async hook and StopTimer still
            // run.
            if (!onSleep && this.page.BindingContext is IDisappearing disappearing)
            {
                disappearing.OnDisappearing();
            }

            if (this.page.BindingContext is IDisappearingAsync bindingDisappearing)
            {
                await bindingDisappearing.OnDisappearingAsync().ConfigureAwait(false);
            }

            if (this.page.BindingContext is IBaseControllerInternal controller)
            {
                controller.StopTimer();
            }
        }

        /// <summary>
        /// Returns the combined result of the base handler and the controller. From a popup it
        /// returns false at once without evaluating anything else.
        /// </summary>
        public bool OnBackButtonPressed(Func<bool> baseBackButtonPressed, bool fromPopup = false)
        {
            LogBreadcrumb("page.onbackbuttonpressed", new System.Collections.Generic.Dictionary<string, string>
            {
                {"from", this.page.ToString()}
            });

            if (fromPopup)
            {
                return false;
            }

            INavigation navigation = PageUtil.FindNavigationPage()?.Navigation;
            bool isOnModalStack = navigation?.ModalStack.Count > 0;

            // A binding context without IBackButtonPressed counts as true. The base handler is
            // always invoked, whatever the controller returns.
            bool controllerOnBackButtonPressed = (this.page.BindingContext as IBackButtonPressed)?.OnBackButtonPressed() ?? true;
            bool onBackButtonPressed = baseBackButtonPressed() && controllerOnBackButtonPressed;

            ExtendedMasterDetailPage masterDetailPage =
                Application.Current.MainPage as ExtendedMasterDetailPage;
            bool menuOpen = masterDetailPage != null && masterDetailPage.IsPresented;
            bool isAndroid = Device.RuntimePlatform == Device.Android;
            // With no navigation found, both this and isOnModalStack evaluate to false, because a
            // lifted comparison with null is false.
            bool isRootPage = navigation?.NavigationStack.Count <= 1;
            // For example, a press 2 seconds after the toast is not new, while a press 4 seconds
            // after it is.
            bool isNewPressTime = (this.serverTime.Now - this.backButtonPressedTime).TotalSeconds > TimeToastDuration;

            if (isAndroid && !menuOpen && isRootPage && isNewPressTime && !isOnModalStack)
            {
                this.ShowCloseInfoToast();
                // The first root-page press is reported as handled, so the page stays open while
                // the toast is shown.
                onBackButtonPressed = true;
            }

            if (isAndroid && !menuOpen && isRootPage && !isNewPressTime && !isOnModalStack && !onBackButtonPressed)
            {
                this.Scope.Resolve<ISystemService>().CloseApp(); // Abruptly close the app
            }

            return onBackButtonPressed;
        }

        /// <summary>
        /// The Disposed flag makes this run once. Cleanup happens only when disposing is true, and
        /// the Logger start and stop bracket every call.
        /// </summary>
        public virtual void DisposePage(bool disposing)
        {
            Logger.Start(out string logToken);
            if (!this.Disposed)
            {
                this.Disposed = true;
                if (disposing)
                {
                    LogBreadcrumb("page.dispose", new System.Collections.Generic.Dictionary<string, string>
                    {
                        {"from", this.page.ToString()}
                    });
                    this.Clean();
                }
            }
            Logger.Stop(logToken);
        }

        private void Clean()
        {
            this.page.BindingContext = null;

            if (this.Scope != null)
            {
                this.Scope.Dispose();
                this.Scope = null;
            }

            this.DisposeChildren(this.page.Content);
        }

        /// <summary>
        /// ContentView is followed into its Content and Layout into its Children. Each element is
        /// disposed after its descendants, so children are released before their container.
        /// </summary>
        private void DisposeChildren(object element)
        {
            if (element is ContentView contentView)
            {
                this.DisposeChildren(contentView.Content);
            }
            else if (element is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                    this.DisposeChildren(child);
                }
            }

            if (element is IControlDisposable controlDisposable)
            {
                controlDisposable.ControlDispose();
            }
        }

        private void TrackAnalyticsScreen()
        {
            if (this.Disposed)
            {
                return;
            }

            // If the scope is already disposed, the exception is logged, appSettings stays null,
            // and tracking stops.
            AppSettings appSettings = null;
            try
            {
                this.Scope.TryResolve(out appSettings);
            }catch(ObjectDisposedException ex)
            {
                Logger.WriteException(ex);
            }
            
            if (appSettings == null)
            {
                return;
            }

            // A view is sent only for pages implementing IContentPage with a non-blank
            // AnalyticsPageName, and only when an IAnalyticsService is registered.
            if (!(this.page is IContentPage contentPage))
            {
                return;
            }

            if (appSettings == null || string.IsNullOrWhiteSpace(contentPage.AnalyticsPageName))
            {
                return;
            }

            if (this.Scope.TryResolve(out IAnalyticsService analyticsService))
            {
                analyticsService.SendView(contentPage.AnalyticsPageName, this.page.ToString());
            }
        }

        private void ShowCloseInfoToast()
        {
            IToastService toastService = this.Scope.Resolve<IToastService>();
            IStringsService strings = this.Scope.Resolve<IStringsService>();

            toastService.ShowToast(strings.Format("sdk.toCloseApp"));

            // Recording the press time here makes the next press within the window count as a
            // repeat.
            this.backButtonPressedTime = this.serverTime.Now;
        }

        private void LogBreadcrumb(string category, System.Collections.Generic.Dictionary<string, string> data)
        {
            try
            {
                // The page hash tells instances apart in the trail. Add throws if a "hash" key
                // already exists; that error is caught like every other, so breadcrumb failures
                // never propagate.
                data.Add("hash", this.page.GetHashCode().ToString());
                this.sentryClient.AddTrail(new Breadcrumb(category, BreadcrumbType.Action)
                {
                    Level = BreadcrumbLevel.Info,
                    Data = data
                });
            }
            catch (Exception)
            {
            }
        }
    }
}

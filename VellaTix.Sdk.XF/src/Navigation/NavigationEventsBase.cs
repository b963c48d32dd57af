/*
 * Gives each navigator three page streams, one each for before a navigation, after it, and when a
 * page is closed.
 */
using System;
using System.Reactive.Subjects;
using Xamarin.Forms;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// The event streams shared by the page, modal and popup navigators.
    /// </summary>
    public abstract class NavigationEventsBase : INavigationEvents
    {
        /// <summary>
        /// The subjects are protected so that subclasses can push pages into them, and they are
        /// never completed. Subscribers run synchronously inside whatever call raises them, which
        /// for the navigators is usually on the main thread.
        /// </summary>
        protected readonly Subject<Page> beforeNavigation = new Subject<Page>();
        protected readonly Subject<Page> afterNavigation = new Subject<Page>();
        protected readonly Subject<Page> whenPageClosed = new Subject<Page>();

        public IObservable<Page> BeforeNavigation => beforeNavigation;

        public IObservable<Page> AfterNavigation => afterNavigation;

        public IObservable<Page> WhenPageClosed => whenPageClosed;
    }
}

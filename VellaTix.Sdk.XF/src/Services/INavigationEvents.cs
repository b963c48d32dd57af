/*
 * Three IObservable<Page> streams: before navigation, after navigation, and when a page is closed.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationEvents
    {
        IObservable<Page> BeforeNavigation { get; }
        IObservable<Page> AfterNavigation { get; }
        IObservable<Page> WhenPageClosed { get; }
    }
}

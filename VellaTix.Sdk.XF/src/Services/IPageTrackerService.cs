/*
 * Tracks the current and previous page, exposing the current page and key, the previous key, an
 * observable of page updates, and ToolbarTrackerUpdateType notifications.
 */
using System;
using VellaTix.Sdk.XF.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPageTrackerService
    {
        Page CurrentPage { get; }
        string CurrentPageKey { get; }
        IObservable<Page> PageUpdated { get; }
        string PreviousPageKey { get; }
        IObservable<ToolbarTrackerUpdateType> ToolbarTrackerUpdated { get; }
        void UpdateCurrentPage(Page page);
        void UpdatePreviousPage(Page page);
    }
}

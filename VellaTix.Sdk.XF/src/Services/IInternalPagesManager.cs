/*
 * Internal extension of IPagesManager. It exposes a NavigationPage, a SetupNavigation method that
 * takes one, configuration checks per page type, and page disposal.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IInternalPagesManager : IPagesManager
    {
        NavigationPage NavigationPage { get; }
        void CheckNavigationPage();
        void CheckPagesConfiguration(Type type);
        void DisposePage(Page page);
        void SetupNavigation(NavigationPage navigationPage);
    }
}

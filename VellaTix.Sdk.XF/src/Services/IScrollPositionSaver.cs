/*
 * Hooks native grid view events for a page, given whether it is appearing.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IScrollPositionSaver
    {
        void InitializeNativeGridViewEvents(ContentPage page, bool isAppearing);
    }
}

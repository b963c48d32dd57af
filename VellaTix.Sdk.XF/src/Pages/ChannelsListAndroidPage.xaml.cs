/*
 * Shows a channel list by handing the incoming channels to a resolved controller, binding the page
 * to that controller, and subscribing a scroll handler on the list view that Dispose later
 * removes.
 */
namespace VellaTix.Sdk.XF.Pages
{
    using System.Collections.Generic;
    using Abstractions.LiveData;
    using Controllers;
    using Belberel.Sdk.Abstractions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using XF.Controls;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChannelsListAndroidPage : BaseContentPage
    {
        private bool disposed;
        private readonly ChannelsListController channelsListController;

        public ChannelsListAndroidPage(IList<AssetLiveData> inputChannels)
        {
            this.InitializeComponent();

            this.AnalyticsPageName = "Channels list screen";

            this.channelsListController = this.GetDependency<ChannelsListController>();
            // The channels are passed before the controller becomes the binding context, so
            // bindings have the data on first read.
            this.channelsListController.SetParameter(inputChannels);
            this.BindingContext = this.channelsListController;

            this.ChannelListView.Scrolled += this.Scrolled;
        }

        protected override void Dispose(bool disposing)
        {
            // Repeat calls do nothing, so unsubscribing and base disposal happen once.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            if (disposing)
            {
                // Removing the handler stops the list view's event from keeping this page
                // referenced.
                this.ChannelListView.Scrolled -= this.Scrolled;
            }

            base.Dispose(disposing);
        }
    }
}

/*
 * Shows the blocked-channels list on iOS, binds it to a resolved controller, and passes each
 * tapped item's parameter to that controller's command.
 */
using System;
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class BlockedChannelsListIosPage : BaseContentPage
    {
        public BlockedChannelsListIosPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Blocked channels list screen";

            BindingContext = this.GetDependency<BlockedChannelsListController>();
        }

        /// <summary>
        /// Both casts throw if BindingContext has been replaced or the event args are not tap args.
        /// </summary>
        private void ChannelItemTapped(object sender, EventArgs e)
        {
            ((BlockedChannelsListController)BindingContext).ChannelItemTapCommand.Execute(((Xamarin.Forms.TappedEventArgs)e).Parameter);
        }
    }
}

/*
 * Scrolls the popup's three native grids (program guide, channel list and now-on-TV list) to
 * positions taken from the view model's live data, without animation. Each method returns early
 * when its list is empty or its selection is missing.
 */
using System;
using System.Linq;
using FFImageLoading.Forms;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Entities.SystemSettings;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Views.Controls.BaseControls.DetailsView;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using XCProgressBarOptions = VellaTix.Sdk.XF.CustomControls.XCProgressBar.XCProgressBarOptions;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Класс отображения TV гида на плеере
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TvGuideOnPlayerPage : BasePopupPage, IEpgOnPlayerPage
    {
        /// <summary>
        /// Shared state read by all three scroll methods.
        /// </summary>
        readonly TvGuideOnPlayerViewModel viewModel;
       
        #region Private methods

        private void ScrollListViewTvGuide()
        {
            if (this.NativeGridTvGuide.ItemsSource is null || this.viewModel.Model.LiveData.AvailableDays?.Items.Any() != true)
                return;

            var listProgram = this.viewModel.Model.LiveData.ProgramItems;

            // On any day other than today, the program grid keeps its scroll position.
            if (this.viewModel.Model.LiveData.SelectedDay?.IsToday == true)
            {
                // Targets the item one before the current program, so the previous program stays
                // visible above it. For example, a current program at index 5 scrolls to index 4.
                var currentProgramIndex = listProgram.IndexOf(x => x.IsCurrent) - 1;
                // A current program at index 0 gives -1, which is clamped to the first item.
                currentProgramIndex = Math.Max(0, currentProgramIndex); // защита от -1
                this.NativeGridTvGuide.ScrollToItemWithIndex(currentProgramIndex, false);
            }
        }

        private void ScrollChannelListLayout()
        {
            if (this.viewModel.Model?.LiveData.AvailableChannels.Any() != true || this.viewModel.Model?.LiveData.SelectedChannel is null)
                return;

            var channelByModel = this.viewModel.Model.LiveData.SelectedChannel;
            // Unlike the other two grids, the channel list scrolls to the selected channel itself,
            // with no offset.
            var currentChannelIndex = this.viewModel.Model.LiveData.AvailableChannels.IndexOf(channelByModel);
            this.NativeGridChannelList.ScrollToItemWithIndex(currentChannelIndex, false);
        }
        
        private void ScrollListNowOnTv()
        {
            if (this.viewModel.Model?.ByHoursLiveData.ProgramItems.Any() != true || this.viewModel.Model?.CurrentChannelCodename is null)
                return;

            // Takes the first program on the current channel, matched by codename.
            var current = this.viewModel.Model.ByHoursLiveData.ProgramItems.FirstOrDefault(p => p.ChannelLiveData?.Codename == this.viewModel.Model.CurrentChannelCodename);

            // Uses the same one-before offset as the program grid, clamped to 0.
            var index = Math.Max(0, this.viewModel.Model.ByHoursLiveData.ProgramItems.IndexOf(current) - 1);

            this.NativeGridNowOnTv.ScrollToItemWithIndex(index, false);
        }
         #endregion
    }
}

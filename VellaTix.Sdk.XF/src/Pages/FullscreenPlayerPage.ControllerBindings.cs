/*
 * Builds a vertical stack of buttons, placeholder views and a spinner whose visibility, text,
 * running state and commands are all bound by path, so they follow whatever BindingContext the
 * returned layout receives. The two command paths are plain member names resolved on that context
 * itself, while every other path goes through its Model property.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages {
	public partial class FullscreenPlayerPage : BaseContentPage {
		private View CreateControllerBindingsLayout() {
			var panel = new StackLayout();

			{   //SeekForward
				var seekForwardButton = new Button();
				// Hidden whenever the timeshift model reports seeking is unavailable.
				seekForwardButton.SetBinding(VisualElement.IsVisibleProperty, "Model.TimeshiftModel.CanSeek");
				seekForwardButton.SetBinding(Button.TextProperty, "Model.TimeshiftModel.SeekForwardButtonDescription");
				// Path is taken from the TalladexPlayerController member name, so renaming the command
				// there changes this binding with it.
				seekForwardButton.SetBinding(Button.CommandProperty, nameof(TalladexPlayerController.SeekForwardCommand));
				panel.Children.Add(seekForwardButton);
			}

			{   //PlayAssetFromTrailer
				var playAssetFromTrailerButton = new Button();
				playAssetFromTrailerButton.SetBinding(Button.CommandProperty, nameof(TalladexPlayerController.PlayAssetFromTrailerCommand));
				playAssetFromTrailerButton.SetBinding(VisualElement.IsVisibleProperty, "Model.CanWatchAsset");
				panel.Children.Add(playAssetFromTrailerButton);
			}

			{   //Buffering
				var beginBufferingPanel = new ContentView();
				beginBufferingPanel.SetBinding(VisualElement.IsVisibleProperty, "Model.IsBeginBufferingEnded");
				panel.Children.Add(beginBufferingPanel);

				var bufferingIndicator = new ActivityIndicator();
				bufferingIndicator.SetBinding(VisualElement.IsVisibleProperty, "Model.IsBuffering");
				// Binding both properties to the same flag stops the spinner animating while it is
				// hidden.
				bufferingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Model.IsBuffering");
				panel.Children.Add(bufferingIndicator);
			}

			{   //Additional
				var adPanel = new ContentView();
				adPanel.SetBinding(VisualElement.IsVisibleProperty, "Model.AdModel.IsPlayingAd");
				panel.Children.Add(adPanel);
			}

			// No BindingContext is set here, so every binding above resolves only once one is
			// inherited or assigned.
			return panel;
		}
	}
}

/*
 * Overlays all player controls in a single-cell Grid on black. The top bar, the centred label and
 * the bottom bar overlap there and are placed only by their vertical options.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The fullscreen player's layout (it has no XAML), bound to the TalladexPlayerController set
    /// as its binding context: a tap shows or hides the controls; the top bar closes the player,
    /// goes back to the windowed player, opens the options and holds the cast button; the bottom bar shows the times, the
    /// timeshift slider and the controller's buttons (CreateControllerBindingsLayout); "continue
    /// watching" plays the asset after its trailer.
    /// </summary>
    public partial class FullscreenPlayerPage
    {
        /// <summary>
        /// Kept as fields so the rest of the partial class can reach them; they are null until
        /// InitializeComponent runs.
        /// </summary>
        private Label ContinueWatchingLabel;
        private IconWithLabelControl OptionsIcon;

        /// <summary>
        /// Both bars bind to the same ControlsVisibility, so the tap command shows and hides them
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Color.Black;
            var playerArea = new Grid();

            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(TalladexPlayerController.ControlsVisibilityCommand));
            playerArea.GestureRecognizers.Add(tapGesture);

            var topBar = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Start, Padding = new Thickness(16) };
            topBar.SetBinding(VisualElement.IsVisibleProperty, "Model.ControlsVisibility");

            var closeButton = new Button { Text = "\u2715", BackgroundColor = Color.Transparent, TextColor = Color.White };
            closeButton.SetBinding(Button.CommandProperty, nameof(TalladexPlayerController.ClosePlayerCommand));
            topBar.Children.Add(closeButton);

            var windowedButton = new Button { Text = "\u2198", BackgroundColor = Color.Transparent, TextColor = Color.White };
            windowedButton.SetBinding(Button.CommandProperty, nameof(TalladexPlayerController.TransformToWindowedModeCommand));
            topBar.Children.Add(windowedButton);

            var messageLabel = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            messageLabel.SetBinding(Label.TextProperty, "Model.MessageCodename");
            topBar.Children.Add(messageLabel);

            OptionsIcon = new IconWithLabelControl();
            topBar.Children.Add(OptionsIcon);
            topBar.Children.Add(new ChromecastControl { Color = Color.White });
            playerArea.Children.Add(topBar);

            ContinueWatchingLabel = new Label { TextColor = Color.White, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            ContinueWatchingLabel.SetBinding(VisualElement.IsVisibleProperty, "Model.CanWatchAsset");
            var continueWatchingTap = new TapGestureRecognizer();
            continueWatchingTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(TalladexPlayerController.PlayAssetFromTrailerCommand));
            ContinueWatchingLabel.GestureRecognizers.Add(continueWatchingTap);
            playerArea.Children.Add(ContinueWatchingLabel);

            var bottomBar = new StackLayout { VerticalOptions = LayoutOptions.End, Padding = new Thickness(16) };
            bottomBar.SetBinding(VisualElement.IsVisibleProperty, "Model.ControlsVisibility");

            var timeBar = new StackLayout { Orientation = StackOrientation.Horizontal };
            timeBar.SetBinding(VisualElement.IsEnabledProperty, "Model.IsBeginBufferingEnded");
            var startTimeLabel = new Label { TextColor = Color.White };
            startTimeLabel.SetBinding(Label.TextProperty, "Model.TimeModel.StartTimeDescription");
            timeBar.Children.Add(startTimeLabel);
            var endTimeLabel = new Label { TextColor = Color.White, HorizontalOptions = LayoutOptions.EndAndExpand };
            endTimeLabel.SetBinding(Label.TextProperty, "Model.TimeModel.EndTimeDescription");
            timeBar.Children.Add(endTimeLabel);
            bottomBar.Children.Add(timeBar);

            var timeshiftSlider = new Slider();
            timeshiftSlider.SetBinding(VisualElement.InputTransparentProperty, "Model.TimeshiftModel.IsSliderInputTransparent");
            timeshiftSlider.SetBinding(VisualElement.IsEnabledProperty, "Model.TimeshiftModel.CanSeek");
            bottomBar.Children.Add(timeshiftSlider);

            bottomBar.Children.Add(CreateControllerBindingsLayout());
            playerArea.Children.Add(bottomBar);

            Content = playerArea;
        }
    }
}

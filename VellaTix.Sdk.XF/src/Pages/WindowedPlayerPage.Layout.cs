/*
 * Builds the player page's layered Grid in code, binding every overlay and control bar to paths on
 * the page's BindingContext.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class WindowedPlayerPage : BaseContentPage
    {
        private IconWithLabelControl OptionsIcon;

        private void InitializeComponent()
        {
            var playerArea = new Grid();

            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(TalladexPlayerController.ControlsVisibilityCommand));
            playerArea.GestureRecognizers.Add(tapGesture);

            var watermark = new ContentView();
            watermark.SetBinding(BindableObject.BindingContextProperty, "Model.WatermarkModel");
            playerArea.Children.Add(watermark);

            var ageRatingDescriptionLabel = new Label();
            ageRatingDescriptionLabel.SetBinding(VisualElement.IsVisibleProperty, "Model.IsAgeRatingDescriptionVisible");
            ageRatingDescriptionLabel.SetBinding(Label.TextProperty, "Model.AssetDetails.AgeRatingDescription");
            playerArea.Children.Add(ageRatingDescriptionLabel);

            var logo = new Image();
            logo.SetBinding(VisualElement.IsVisibleProperty, "Model.IsShowingLogo");
            playerArea.Children.Add(logo);

            var adMessageLabel = new Label();
            var adPopup = new Frame { Content = adMessageLabel };
            adPopup.SetBinding(VisualElement.IsVisibleProperty, "Model.AdInformationModel.IsAdPopupVisible");
            adMessageLabel.SetBinding(Label.TextProperty, "Model.AdInformationModel.MessageText");
            playerArea.Children.Add(adPopup);

            var adLayer = new ContentView();
            adLayer.SetBinding(VisualElement.IsVisibleProperty, "Model.AdModel.IsPlayingAd");
            playerArea.Children.Add(adLayer);

            var topBar = new StackLayout { Orientation = StackOrientation.Horizontal };
            topBar.SetBinding(VisualElement.IsVisibleProperty, "Model.ControlsVisibility");

            var messageLabel = new Label();
            messageLabel.SetBinding(Label.TextProperty, "Model.MessageCodename");
            topBar.Children.Add(messageLabel);

            var ageRatingLabel = new Label();
            ageRatingLabel.SetBinding(Label.TextProperty, "Model.AssetDetails.AgeRating");
            ageRatingLabel.SetBinding(VisualElement.IsVisibleProperty, "Model.IsAgeRatingIconVisible", BindingMode.OneWay);
            topBar.Children.Add(ageRatingLabel);

            OptionsIcon = new IconWithLabelControl();
            topBar.Children.Add(OptionsIcon);
            playerArea.Children.Add(topBar);

            var bottomBar = new StackLayout { VerticalOptions = LayoutOptions.End };
            bottomBar.SetBinding(VisualElement.IsVisibleProperty, "Model.ControlsVisibility");

            var timeBar = new StackLayout { Orientation = StackOrientation.Horizontal };
            timeBar.SetBinding(VisualElement.IsEnabledProperty, "Model.IsBeginBufferingEnded");

            var startTimeLabel = new Label();
            startTimeLabel.SetBinding(Label.TextProperty, "Model.TimeModel.StartTimeDescription");
            timeBar.Children.Add(startTimeLabel);

            var endTimeLabel = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };
            endTimeLabel.SetBinding(Label.TextProperty, "Model.TimeModel.EndTimeDescription");
            timeBar.Children.Add(endTimeLabel);
            bottomBar.Children.Add(timeBar);

            var timeshiftSlider = new Slider();
            timeshiftSlider.SetBinding(VisualElement.InputTransparentProperty, "Model.TimeshiftModel.IsSliderInputTransparent");
            timeshiftSlider.SetBinding(VisualElement.IsEnabledProperty, "Model.TimeshiftModel.CanSeek");
            bottomBar.Children.Add(timeshiftSlider);
            playerArea.Children.Add(bottomBar);

            Content = playerArea;
        }
    }
}

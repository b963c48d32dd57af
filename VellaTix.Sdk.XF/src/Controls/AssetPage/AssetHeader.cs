/*
 * Builds an asset page's header and ties each named child element to a value under this control's
 * Model. The constructor adds behaviors to the children, each built from this control and a dotted
 * path assembled with nameof, such as "Model.CurrentAsset.AssetName". Most also take a target
 * property name and a function that computes its value. Those functions ignore their argument and
 * read Model or Model.CurrentAsset directly when called, so they rely on Model and CurrentAsset
 * being set by then.
 */
using System.ComponentModel;
using VellaTix.Sdk.XF.DependencyInjection;
using VellaTix.Sdk.XF.EventArguments;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Helpers.Analytics;
using VellaTix.Sdk.XF.Helpers.Converters;
using VellaTix.Sdk.XF.Messages.AssetPage;
using VellaTix.Sdk.XF.UserControls;
using VellaTix.Sdk.XF.ViewModels;
using Belberel.Social.Abstractions;
using Plugin.StoreReview.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetHeader : StackLayout
    {
        public AssetHeader()
        {
            // InitializeComponent must run first because it creates the named children from the
            // XAML, such as HeaderIcon and BuyButton; without it every following line would hit a
            // null field.
            InitializeComponent();
            
            // The icon comes from both IconSource and AssetType, although only the IconSource path
            // is watched.
            HeaderIcon.Behaviors.Add(new UpdateSourceOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IconSource), nameof(HeaderIcon.Source), source => AssetTypeToImageConverter.ConvertToObjectAssetIcon(Model.CurrentAsset.IconSource, Model.CurrentAsset.AssetType)));
            // These three behaviors take only a path, with no target property or value function,
            // unlike the property-updating ones below.
            AgeRestrictionMessage.Behaviors.Add(new UpdateReverseBoolVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IsNoRestartIconVisible)));
            TimeShiftInfoIcon.Behaviors.Add(new UpdateReverseBoolVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IsTimeshiftOnAdsIconVisible)));
            RestrictionMessage.Behaviors.Add(new UpdateReverseBoolVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IsRestrictionMessageVisible)));
            // BuyButton gets five behaviors in all: visibility, enabled state, text, command and
            // command parameter, each tied to its own path.
            BuyButton.Behaviors.Add(new UpdateVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.IsBuyButtonVisible)));
            BuyButton.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.IsBuyButtonEnabled), nameof(BuyButton.IsEnabled), source => Model.IsBuyButtonEnabled));
            BuyButton.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.BuyButtonText), nameof(BuyButton.Text), source => Model.BuyButtonText));
            // The command is picked by GetBuyCommand from the asset type, and the next behavior
            // sets the same AssetType as the command parameter, so both watch the same path.
            BuyButton.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.AssetType), nameof(BuyButton.Command), source => GetBuyCommand(Model.CurrentAsset.AssetType)));
            BuyButton.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.AssetType), nameof(BuyButton.CommandParameter), source => Model.CurrentAsset.AssetType));
            FavoritesToggleControl.Behaviors.Add(new UpdateVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.IsToggleFavoritesControlVisible)));
            StarredToggleControl.Behaviors.Add(new UpdateVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.IsToggleStarredControlVisible)));
            AssetMessageLabel.Behaviors.Add(new UpdateSourceOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.AssetMessage), nameof(Label.Text), source => Model.AssetMessage));
            AssetMessageLabel.Behaviors.Add(new UpdateVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.IsAssetMessageVisible)));
            AvailabilityInfo.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IsAvailabilityInfoVisible), nameof(VisualElement.IsVisible), source => Model.CurrentAsset.IsAvailabilityInfoVisible));
            // This path is a property of the control itself, AvailabilityDescription, not of
            // Model, so only changes raised on this control update the formatted text.
            AvailabilityInfo.Behaviors.Add(new UpdatePropertyOnPropertyChangedBehavior(this, nameof(AvailabilityDescription), nameof(Label.FormattedText), source => AvailabilityDescription));
            // Tags watches the same IsAvailabilityInfoVisible path as AvailabilityInfo, so both
            // are driven by that one flag.
            Tags.Behaviors.Add(new UpdateVisibilityBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.IsAvailabilityInfoVisible)));
            // The Rating label is fed from CurrentAsset.Description, not from a rating value.
            Rating.Behaviors.Add(new UpdateSourceOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.Description), nameof(Label.Text), source => Model.CurrentAsset.Description));
            Name.Behaviors.Add(new UpdateSourceOnPropertyChangedBehavior(this, nameof(Model) + "." + nameof(Model.CurrentAsset) + "." + nameof(Model.CurrentAsset.AssetName), nameof(Label.Text), source => Model.CurrentAsset.AssetName));
        }
    }
}

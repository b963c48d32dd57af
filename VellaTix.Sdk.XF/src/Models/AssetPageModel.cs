/*
 * Holds the bindable state of an asset detail screen: which asset is shown, plus the flags, texts
 * and collections that drive its recording, purchase, promo code, trailer, episode and
 * recommendation areas. Each property is a private field with a getter, and a setter that hands
 * the new value to BaseModel.SetProperty. No setter reads or changes another property, so the code
 * that fills the model decides how related values combine. For example, the buy button's
 * visibility and its enabled state are separate flags. The class also declares the network and
 * local PVR icon visibility interfaces.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using Sharpnado.CollectionView.VirtualizedWrapLayoutTemplates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VellaTix.Sdk.XF.Models
{
	public class AssetPageModel : BaseModel, INetworkPvrIconVisibility, ILocalPvrIconVisibility
	{
		#region Fields

		private string _currentCodename;
		private string _currentAssetId;
		private AssetLiveData _currentAsset;

		private string _chromecastNowPlayingOn;
		private string _assetMessage;

		private bool _shouldShowPinDialog;
		/// <summary>
		/// Starts true, unlike the other flags in this region, which start false, so the recordings
		/// button stays enabled until something turns it off.
		/// </summary>
		private bool _isRecordingsButtonEnabled = true;
		private bool _isShareButtonEnabled;
		private bool _isTrailerAvailable;
		private bool _canPlayTrailer;

		private bool _isToggleStarredControlVisible;
		private bool _isToggleFavoritesControlVisible;
		private bool _isScheduleNetworkRecordVisible;
		private bool _isDeleteScheduleRecordVisible;
		private bool _isScheduleSeriesRecordVisible;
		private bool _isDeleteScheduleSeriesRecordVisible;
		private bool _isDeleteNetworkRecordingVisible;
		private bool _isNetworkRecordSectionVisible;
		private string _networkRecordButtonText;
		private string _seriesRecordButtonText;

		private bool _isLocalScheduleRecordVisible;
		private bool _isDeleteLocalRecordVisible;

		private bool _isLocalRecordButtonVisible;
		private string _localRecordButtonText;

		private bool _isRegionErrorVisible;
		private bool _isAssetMessageVisible;

		private bool _isBuyButtonVisible;
		/// <summary>
		/// Starts true like _isRecordingsButtonEnabled, while _isBuyButtonVisible starts false, so
		/// showing a usable buy button only needs IsBuyButtonVisible set.
		/// </summary>
		private bool _isBuyButtonEnabled = true;
		private string _buyButtonText;

		private PromoCodeDetails _promoCodeDetails;
		private string _promoCode;
		private string _promoCodeProductCodename;
		private string _promoCodeProductName;

		private bool _isPosterVisible;

		private string _similarSectionTitle;
		private IEnumerable<IProductPurchaseModel> _purchasableProducts;

		private ObservableCollection<AssetLiveData> _selectedGroupEpisodes;
		private string _selectedGroupTitle;
		private bool _isShowMoreEpisodesButtonVisible;


		private bool _isShortGroupVisible;
		private bool _isSeasonFilterVisible;
		private bool _isEpisodesLayoutVisible;
		private Xamarin.Forms.DataTemplateSelector _recommendedTemplateSelector;
		private double _recommendedContainerHeight;

		#endregion

		/// <summary>
		/// CurrentCodename, CurrentAssetId and CurrentAsset are set independently; nothing here
		/// checks that the codename or id belongs to the asset held in CurrentAsset.
		/// </summary>
		public string CurrentCodename
		{
			get => _currentCodename;
			// String setters pass StringComparison.Ordinal to SetProperty, an exact
			// character-by-character comparison in which values that differ only in case are not
			// equal.
			set => SetProperty(ref _currentCodename, value, StringComparison.Ordinal);
		}

		public string CurrentAssetId
		{
			get => _currentAssetId;
			set => SetProperty(ref _currentAssetId, value, StringComparison.Ordinal);
		}

		public AssetLiveData CurrentAsset
		{
			get => _currentAsset;
			// Uses EqualityComparer<AssetLiveData>.Default, so whether another instance with the
			// same content counts as a change depends on how AssetLiveData defines Equals.
			set => SetProperty(ref _currentAsset, value, EqualityComparer<AssetLiveData>.Default);
		}

		public string ChromecastNowPlayingOn
		{
			get => _chromecastNowPlayingOn;
			set => SetProperty(ref _chromecastNowPlayingOn, value, StringComparison.Ordinal);
		}

		public string AssetMessage
		{
			get => _assetMessage;
			set => SetProperty(ref _assetMessage, value, StringComparison.Ordinal);
		}

		public bool ShouldShowPinDialog
		{
			get => _shouldShowPinDialog;
			// Bool, int and double setters use the SetProperty overload without a comparer.
			set => SetProperty(ref _shouldShowPinDialog, value);
		}

		public bool IsRecordingsButtonEnabled
		{
			get => _isRecordingsButtonEnabled;
			set => SetProperty(ref _isRecordingsButtonEnabled, value);
		}

		public bool IsShareButtonEnabled
		{
			get => _isShareButtonEnabled;
			set => SetProperty(ref _isShareButtonEnabled, value);
		}

		public bool IsTrailerAvailable
		{
			get => _isTrailerAvailable;
			set => SetProperty(ref _isTrailerAvailable, value);
		}

		/// <summary>
		/// Kept apart from IsTrailerAvailable; nothing here forces CanPlayTrailer to false when no
		/// trailer is available.
		/// </summary>
		public bool CanPlayTrailer
		{
			get => _canPlayTrailer;
			set => SetProperty(ref _canPlayTrailer, value);
		}

		public bool IsToggleStarredControlVisible
		{
			get => _isToggleStarredControlVisible;
			set => SetProperty(ref _isToggleStarredControlVisible, value);
		}

		public bool IsToggleFavoritesControlVisible
		{
			get => _isToggleFavoritesControlVisible;
			set => SetProperty(ref _isToggleFavoritesControlVisible, value);
		}

		/// <summary>
		/// The schedule, delete and series flags of the network record area are independent of each
		/// other and of IsNetworkRecordSectionVisible, which neither hides nor resets them here.
		/// </summary>
		public bool IsScheduleNetworkRecordVisible
		{
			get => _isScheduleNetworkRecordVisible;
			set => SetProperty(ref _isScheduleNetworkRecordVisible, value);
		}
		public bool IsDeleteScheduleRecordVisible
		{
			get => _isDeleteScheduleRecordVisible;
			set => SetProperty(ref _isDeleteScheduleRecordVisible, value);
		}

		public bool IsScheduleSeriesRecordVisible
		{
			get => _isScheduleSeriesRecordVisible;
			set => SetProperty(ref _isScheduleSeriesRecordVisible, value);
		}

		public bool IsDeleteScheduleSeriesRecordVisible
		{
			get => _isDeleteScheduleSeriesRecordVisible;
			set => SetProperty(ref _isDeleteScheduleSeriesRecordVisible, value);
		}

		public bool IsDeleteNetworkRecordingVisible
		{
			get => _isDeleteNetworkRecordingVisible;
			set => SetProperty(ref _isDeleteNetworkRecordingVisible, value);
		}

		public bool IsNetworkRecordSectionVisible
		{
			get => _isNetworkRecordSectionVisible;
			set => SetProperty(ref _isNetworkRecordSectionVisible, value);
		}

		/// <summary>
		/// Button texts are plain strings chosen by the caller and are not derived from the
		/// matching visibility flags.
		/// </summary>
		public string NetworkRecordButtonText
		{
			get => _networkRecordButtonText;
			set => SetProperty(ref _networkRecordButtonText, value, StringComparison.Ordinal);
		}

		public string SeriesRecordButtonText
		{
			get => _seriesRecordButtonText;
			set => SetProperty(ref _seriesRecordButtonText, value, StringComparison.Ordinal);
		}

		/// <summary>
		/// The local record flags follow the same pattern as the network ones: each is set on its
		/// own and none implies another.
		/// </summary>
		public bool IsLocalScheduleRecordVisible
		{
			get => _isLocalScheduleRecordVisible;
			set => SetProperty(ref _isLocalScheduleRecordVisible, value);
		}

		public bool IsDeleteLocalRecordVisible
		{
			get => _isDeleteLocalRecordVisible;
			set => SetProperty(ref _isDeleteLocalRecordVisible, value);
		}

		public bool IsLocalRecordButtonVisible
		{
			get => _isLocalRecordButtonVisible;
			set => SetProperty(ref _isLocalRecordButtonVisible, value);
		}

		public string LocalRecordButtonText
		{
			get => _localRecordButtonText;
			set => SetProperty(ref _localRecordButtonText, value, StringComparison.Ordinal);
		}

		public bool IsRegionErrorVisible
		{
			get => _isRegionErrorVisible;
			set => SetProperty(ref _isRegionErrorVisible, value);
		}

		/// <summary>
		/// Not tied to AssetMessage, so the message area can be flagged visible while AssetMessage
		/// is null or empty.
		/// </summary>
		public bool IsAssetMessageVisible
		{
			get => _isAssetMessageVisible;
			set => SetProperty(ref _isAssetMessageVisible, value);
		}

		public bool IsBuyButtonVisible
		{
			get => _isBuyButtonVisible;
			set => SetProperty(ref _isBuyButtonVisible, value);
		}

		public bool IsBuyButtonEnabled
		{
			get => _isBuyButtonEnabled;
			set => SetProperty(ref _isBuyButtonEnabled, value);
		}

		public string BuyButtonText
		{
			get => _buyButtonText;
			set => SetProperty(ref _buyButtonText, value, StringComparison.Ordinal);
		}

		/// <summary>
		/// Promo data is held in four values set independently: the details object, the raw code
		/// and the product codename and name; keeping them consistent is up to the caller.
		/// </summary>
		public PromoCodeDetails PromoCodeDetails
		{
			get => _promoCodeDetails;
			set => SetProperty(ref _promoCodeDetails, value, EqualityComparer<PromoCodeDetails>.Default);
		}

		public string PromoCode
		{
			get => _promoCode;
			set => SetProperty(ref _promoCode, value, StringComparison.Ordinal);
		}

		public string PromoCodeProductCodename
		{
			get => _promoCodeProductCodename;
			set => SetProperty(ref _promoCodeProductCodename, value, StringComparison.Ordinal);
		}

		public string PromoCodeProductName
		{
			get => _promoCodeProductName;
			set => SetProperty(ref _promoCodeProductName, value, StringComparison.Ordinal);
		}

		public bool IsPosterVisible
		{
			get => _isPosterVisible;
			set => SetProperty(ref _isPosterVisible, value);
		}

	
		public string SimilarSectionTitle
		{
			get => _similarSectionTitle;
			set => SetProperty(ref _similarSectionTitle, value, StringComparison.Ordinal);
		}

		public IEnumerable<IProductPurchaseModel> PurchasableProducts
		{
			get => _purchasableProducts;
			// The default comparer on an interface type calls Equals of whatever concrete sequence
			// is assigned; for lists and arrays that is reference equality, so a new sequence with
			// the same items still counts as a change.
			set => SetProperty(ref _purchasableProducts, value, EqualityComparer<IEnumerable<IProductPurchaseModel>>.Default);
		}

		public ObservableCollection<AssetLiveData> SelectedGroupEpisodes
		{
			get => _selectedGroupEpisodes;
			// ObservableCollection does not override Equals, so only assigning a different
			// instance passes through as a change; adding or removing episodes in the same
			// collection bypasses this setter and relies on the collection's own notifications.
			set => SetProperty(ref _selectedGroupEpisodes, value, EqualityComparer<ObservableCollection<AssetLiveData>>.Default);
		}


		public string SelectedGroupTitle
		{
			get => _selectedGroupTitle;
			set => SetProperty(ref _selectedGroupTitle, value, StringComparison.Ordinal);
		}

		/// <summary>
		/// The show-more button, short group, season filter and episodes layout flags are separate,
		/// so the caller must switch them together when the episode view changes.
		/// </summary>
		public bool IsShowMoreEpisodesButtonVisible
		{
			get => _isShowMoreEpisodesButtonVisible;
			set => SetProperty(ref _isShowMoreEpisodesButtonVisible, value);
		}

		public bool IsShortGroupVisible
		{
			get => _isShortGroupVisible;
			set => SetProperty(ref _isShortGroupVisible, value);
		}
		public bool IsSeasonFilterVisible
		{
			get => _isSeasonFilterVisible;
			set => SetProperty(ref _isSeasonFilterVisible, value);
		}

		public bool IsEpisodesLayoutVisible
		{
			get => _isEpisodesLayoutVisible;
			set => SetProperty(ref _isEpisodesLayoutVisible, value);
		}

		public Xamarin.Forms.DataTemplateSelector RecommendedTemplateSelector
		{
			get => _recommendedTemplateSelector;
			set => SetProperty(ref _recommendedTemplateSelector, value, EqualityComparer<Xamarin.Forms.DataTemplateSelector>.Default);
		}

		/// <summary>
		/// Set from outside; the model does not compute the height from the recommended items or
		/// the template selector.
		/// </summary>
		public double RecommendedContainerHeight
		{
			get => _recommendedContainerHeight;
			set => SetProperty(ref _recommendedContainerHeight, value);
		}
	}
}

/*
 * Connects the cell's named child views to properties of the object it is bound to, so that one
 * programme-guide entry shows its start time, title, genre, season or episode text, age rating,
 * accessibility icons and time-slot indicators. The constructor runs once per cell. After that,
 * displayed values follow the cell's BindingContext through Xamarin.Forms bindings, with no
 * further code here.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Converters;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    public partial class TvGuideOnPlayerAssetCell : DordenorGridViewControl.FastCell {
        public TvGuideOnPlayerAssetCell() {
            // This must run first, because it creates the named views that every Bind call below
            // dereferences with the null-forgiving operator.
            InitializeComponent();

            // The paths come from nameof, so renaming a property on AssetLiveData updates them.
            // They are still resolved by name at run time against whatever BindingContext the cell
            // receives.
            AssetStartTimeLabel!.Bind(Label.TextProperty,
                                      nameof(AssetLiveData.StartTime));
            AssetTitleWithSubtitleLabel!.Bind(Label.TextProperty,
                                              nameof(AssetLiveData.TitleWithSubtitle));
            // AssetType is not a boolean, so it goes through the converter together with the
            // parameter "IsTeletext" to produce the icon's visibility.
            AssetTeletextIconImage!.Bind(IsVisibleProperty,
                                         nameof(AssetLiveData.AssetType),
                                         BindingMode.Default,
                                         new ValueToEqualsParameterConverter(),
                                         "IsTeletext");
            // The converter and parameter are passed explicitly as null, so the boolean property
            // drives IsVisible directly.
            AudioDescriptionIconImage!.Bind(IsVisibleProperty,
                                            nameof(AssetLiveData.HasAudioDescription),
                                            BindingMode.Default,
                                            null,
                                            null);
            SignLanguageIconImage!.Bind(IsVisibleProperty,
                                        nameof(AssetLiveData.HasSignLanguage),
                                        BindingMode.Default,
                                        null,
                                        null);
            SubtitlesIconImage!.Bind(IsVisibleProperty,
                                     nameof(AssetLiveData.HasSubtitles),
                                     BindingMode.Default,
                                     null,
                                     null);
            GeneralAgeRestrictionIconView!.Bind(IsVisibleProperty,
                                                nameof(AssetLiveData.IsGeneralRestrictionIconVisible));
            AgeRestrictionNumberLabel!.Bind(Label.TextProperty,
                                            nameof(AssetLiveData.AgeRating));
            GenreLabel!.Bind(Label.TextProperty,
                             nameof(AssetLiveData.Genre));
            GenreLabel!.Bind(Label.TextProperty,
                             nameof(AssetLiveData.Genre));
            AssetSeasonEpisodeShortFormLabel!.Bind(Label.TextProperty,
                                                   nameof(AssetLiveData.SeasonEpisodeShortForm));
            AssetSeasonEpisodeShortFormLabel!.Bind(Label.TextProperty,
                                                   nameof(AssetLiveData.SeasonEpisodeShortForm));
            CurrentTimeSlotView!.Bind(IsVisibleProperty,
                                      nameof(AssetLiveData.IsCurrent));
            // ProgressNormalized is numeric, so the converter turns it into the boolean IsVisible
            // needs.
            ProgressTimeSlotView!.Bind(IsVisibleProperty,
                                       nameof(AssetLiveData.ProgressNormalized),
                                       BindingMode.Default,
                                       new NumberValueToVisibilityConverter());
            TempRecordingTimeSlotView!.Bind(IsVisibleProperty,
                                            nameof(AssetLiveData.CanRecordNetworkPvr));
            RecordedIcon!.Bind(IsVisibleProperty,
                               nameof(AssetLiveData.IsRecordedIconVisible));
        }
    }
}

/*
 * Shows an age rating as an Image, either as a glyph from an icon font or as a fixed logo. The
 * constructor takes an IAgeRatingConfiguration from application resources and falls back to
 * PolishAgeRatingConfiguration. Setting AgeRatingText looks the rating up in AgeRatingsMap,
 * updates visibility unless it is forced, then sets Source. A configured LogoSource takes
 * precedence over the glyph. IsVisibilityForced has its own callback that applies a non-null value
 * straight to IsVisible.
 */
using System;
using VellaTix.Sdk.Abstractions.Data.AgeRating;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public class AgeRatingIcon : Image
    {
        /// <summary>
        /// Setting this back to null does not recompute visibility. The last value stays until
        /// AgeRatingText next changes.
        /// </summary>
        public static readonly BindableProperty IsVisibilityForcedProperty =
            BindableProperty.Create(nameof(IsVisibilityForced), typeof(bool?), typeof(AgeRatingIcon), null,
                BindingMode.OneWay, null, OnVisiblityForcedChanged);

        /// <summary>
        /// The callback fires only when the text actually changes, so the empty default never
        /// triggers it.
        /// </summary>
        public static readonly BindableProperty AgeRatingTextProperty =
            BindableProperty.Create(nameof(AgeRatingText), typeof(string), typeof(AgeRatingIcon), string.Empty,
                BindingMode.OneWay, null, OnAgeRatingTextChanged);

        public static readonly BindableProperty ShouldHideIfEmptyProperty =
            BindableProperty.Create(nameof(ShouldHideIfEmpty), typeof(bool), typeof(AgeRatingIcon), true);

        /// <summary>
        /// Used only as the glyph Size when AgeRatingText changes. Changing it later does not
        /// refresh the current image.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(int), typeof(AgeRatingIcon), 12);

        private IAgeRatingConfiguration ageRatingConfiguration;

        public bool? IsVisibilityForced
        {
            get => (bool?)GetValue(IsVisibilityForcedProperty);
            set
            {
                if (Equals(IsVisibilityForced, value)) return;
                SetValue(IsVisibilityForcedProperty, value);
                OnPropertyChanged(nameof(IsVisibilityForced));
            }
        }

        public string AgeRatingText
        {
            get => (string)GetValue(AgeRatingTextProperty);
            set
            {
                if (string.Equals(AgeRatingText, value, StringComparison.Ordinal)) return;
                SetValue(AgeRatingTextProperty, value);
                OnPropertyChanged(nameof(AgeRatingText));
            }
        }

        public bool ShouldHideIfEmpty
        {
            get => (bool) GetValue(ShouldHideIfEmptyProperty);
            set
            {
                if (ShouldHideIfEmpty == value) return;
                SetValue(ShouldHideIfEmptyProperty, value);
                OnPropertyChanged(nameof(ShouldHideIfEmpty));
            }
        }

        public int FontSize
        {
            get => (int) GetValue(FontSizeProperty);
            set
            {
                if (FontSize == value) return;
                SetValue(FontSizeProperty, value);
                OnPropertyChanged(nameof(FontSize));
            }
        }

        public IAgeRatingConfiguration AgeRatingConfiguration
        {
            get => ageRatingConfiguration;
            set
            {
                if (Equals(ageRatingConfiguration, value)) return;
                ageRatingConfiguration = value;
                OnPropertyChanged(nameof(AgeRatingConfiguration));
            }
        }

        public AgeRatingIcon()
        {
            // The 'as' cast turns a resource of the wrong type into null, which then takes the
            // fallback below.
            if (Application.Current.Resources.TryGetValue(CalleLinConstants.Configuration.AgeRatingConfiguration,
                out object resource))
            {
                AgeRatingConfiguration = resource as IAgeRatingConfiguration;
            }

            if (AgeRatingConfiguration == null)
            {
                AgeRatingConfiguration = new PolishAgeRatingConfiguration();
            }
        }

        private static void OnVisiblityForcedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is AgeRatingIcon ageRatingIcon)) return;
            if (((bool?)newValue).HasValue)
            {
                ageRatingIcon.IsVisible = ((bool?)newValue).Value;
            }
        }

        private static void OnAgeRatingTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is AgeRatingIcon ageRatingIcon)) return;
            // A null rating becomes the empty string, and that empty string is then used as the
            // lookup key.
            var rating = newValue == null ? string.Empty : newValue.ToString();
            // The result of TryGetValue is not checked. On a miss, resultImage is null, and the
            // visibility rule below treats that as empty.
            ageRatingIcon.AgeRatingConfiguration.AgeRatingsMap.TryGetValue(rating, out string resultImage);

            if (ageRatingIcon.IsVisibilityForced == null)
            {
                // Example: with ShouldHideIfEmpty true and a rating absent from the map, the icon
                // is hidden and neither branch below sets Source.
                ageRatingIcon.IsVisible = !ageRatingIcon.ShouldHideIfEmpty || !string.IsNullOrEmpty(resultImage);
            }

            // The glyph branch needs a glyph, no LogoSource and a visible icon. The colour key is
            // built from the rating: "12" reads "AgeRating12Color". Both that key and
            // AgeRatingBackgroundColor must exist in application resources for these indexers to
            // succeed.
            if (!string.IsNullOrWhiteSpace(resultImage) &&
                string.IsNullOrWhiteSpace(ageRatingIcon.AgeRatingConfiguration.LogoSource) &&
                ageRatingIcon.IsVisible)
            {
                var fontImageSource = new FontImageSource
                {
                    FontFamily = ageRatingIcon.AgeRatingConfiguration.FontFamily,
                    Color = (Color)Application.Current.Resources["AgeRating" + rating + "Color"],
                    Glyph = resultImage,
                    Size = ageRatingIcon.FontSize
                };

                ageRatingIcon.BackgroundColor = (Color)Application.Current.Resources["AgeRatingBackgroundColor"];

                ageRatingIcon.Source = fontImageSource;
            }
            else if (!string.IsNullOrWhiteSpace(ageRatingIcon.AgeRatingConfiguration.LogoSource) &&
                     ageRatingIcon.IsVisible)
            {
                ageRatingIcon.HeightRequest = 20;
                ageRatingIcon.Source = ageRatingIcon.AgeRatingConfiguration.LogoSource;
            }
        }
    }
}

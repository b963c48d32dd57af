/*
 * Shows accessibility icons as text glyphs in a Label, drawn with an icon font taken from an
 * IAccessibilityIconsConfiguration. The constructor reads that configuration from application
 * resources, falling back to NoAccessibilityIconsConfiguration, picks the font family for the
 * platform, and sets the first visibility from AreAccessibilityIconsEnabled. A change to any of
 * the three Has* flags runs OnBoolPropertyChanged, which joins the mapped glyphs and then decides
 * visibility. IsVisibilityForced and ShouldHideIfEmpty have no change callback, so a new value for
 * either only takes effect the next time a flag changes.
 */
using VellaTix.Sdk.Abstractions.Data.AccessibilityIconsConfiguration;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
    public class AccessibilityIconsControl : Label
    {
        /// <summary>
        /// The three flag properties share OnBoolPropertyChanged and default to false.
        /// Xamarin.Forms runs the callback only when the stored value actually changes, so setting
        /// a flag to false while it is still at its default does not rebuild the text.
        /// </summary>
        public static readonly BindableProperty HasAudioDescriptionProperty =
            BindableProperty.Create(nameof(HasAudioDescription), typeof(bool), typeof(AccessibilityIconsControl), false,
                BindingMode.OneWay, null, OnBoolPropertyChanged);

        public static readonly BindableProperty HasSignLanguageProperty =
            BindableProperty.Create(nameof(HasSignLanguage), typeof(bool), typeof(AccessibilityIconsControl), false,
                BindingMode.OneWay, null, OnBoolPropertyChanged);

        public static readonly BindableProperty HasSubtitlesProperty =
            BindableProperty.Create(nameof(HasSubtitles), typeof(bool), typeof(AccessibilityIconsControl), false,
                BindingMode.OneWay, null, OnBoolPropertyChanged);

        /// <summary>
        /// Null means no override. A non-null value replaces the emptiness rule in
        /// OnBoolPropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsVisibilityForcedProperty =
            BindableProperty.Create(nameof(IsVisibilityForced), typeof(bool?), typeof(AccessibilityIconsControl), null);

        /// <summary>
        /// True by default, so a control whose mapped glyphs come out empty is hidden unless
        /// visibility is forced.
        /// </summary>
        public static readonly BindableProperty ShouldHideIfEmptyProperty =
            BindableProperty.Create(nameof(ShouldHideIfEmpty), typeof(bool), typeof(AccessibilityIconsControl), true);

        private IAccessibilityIconsConfiguration accessibilityIconsConfiguration;

        public bool HasAudioDescription
        {
            get => (bool) GetValue(HasAudioDescriptionProperty);
            set
            {
                if (HasAudioDescription == value) return;
                SetValue(HasAudioDescriptionProperty, value);
                OnPropertyChanged(nameof(HasAudioDescription));
            }
        }

        public bool HasSignLanguage
        {
            get => (bool) GetValue(HasSignLanguageProperty);
            set
            {
                if (HasSignLanguage == value) return;
                SetValue(HasSignLanguageProperty, value);
                OnPropertyChanged(nameof(HasSignLanguage));
            }
        }

        public bool HasSubtitles
        {
            get => (bool) GetValue(HasSubtitlesProperty);
            set
            {
                if (HasSubtitles == value) return;
                SetValue(HasSubtitlesProperty, value);
                OnPropertyChanged(nameof(HasSubtitles));
            }
        }

        public bool? IsVisibilityForced
        {
            get => (bool?) GetValue(IsVisibilityForcedProperty);
            set
            {
                if (Equals(IsVisibilityForced, value)) return;
                SetValue(IsVisibilityForcedProperty, value);
                OnPropertyChanged(nameof(IsVisibilityForced));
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

        /// <summary>
        /// A plain CLR property, not bindable. Replacing it later does not redo the font choice or
        /// the initial visibility from the constructor, and it does not rebuild the text.
        /// </summary>
        public IAccessibilityIconsConfiguration AccessibilityIconsConfiguration
        {
            get => accessibilityIconsConfiguration;
            set
            {
                if (Equals(accessibilityIconsConfiguration, value)) return;
                accessibilityIconsConfiguration = value;
                OnPropertyChanged(nameof(AccessibilityIconsConfiguration));
            }
        }

        public AccessibilityIconsControl()
        {
            AccessibilityIconsConfiguration =
	            Application.Current.Resources.GetResourceOrDefault<IAccessibilityIconsConfiguration>(
		            CalleLinConstants.Configuration.AccessibilityIconsConfiguration) ?? new NoAccessibilityIconsConfiguration();

            // Only Android uses AndroidFontFamily. Every other runtime platform gets
            // IosFontFamily.
            if (Device.RuntimePlatform == Device.Android)
            {
                FontFamily = AccessibilityIconsConfiguration.AndroidFontFamily;
            }
            else
            {
                FontFamily = AccessibilityIconsConfiguration.IosFontFamily;
            }

            // Until a flag changes, visibility depends only on the enabled switch, not on
            // ShouldHideIfEmpty or IsVisibilityForced.
            IsVisible = AccessibilityIconsConfiguration.AreAccessibilityIconsEnabled;
        }

        private static void OnBoolPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // When icons are disabled or the configuration is null, the method returns before
            // touching Text or IsVisible, so the constructor's state stays in place.
            if (!(bindable is AccessibilityIconsControl control) ||
                control?.AccessibilityIconsConfiguration?.AreAccessibilityIconsEnabled != true)
            {
	            return;
            }

            var config = control.AccessibilityIconsConfiguration;

            // Glyphs are appended in a fixed order: audio description, subtitles, then sign
            // language. For example, with HasAudioDescription and HasSignLanguage true, text
            // becomes the AvaDescription glyph followed by the Ssl glyph. A flag whose key is
            // missing from the map adds nothing.
            var text = string.Empty;
            if (control.HasAudioDescription && config.AccessibilityIconsMap.ContainsKey(AccessibilityIcons.AvaDescription))
            {
                text += config.AccessibilityIconsMap[AccessibilityIcons.AvaDescription].ToString();
            }

            if (control.HasSubtitles && config.AccessibilityIconsMap.ContainsKey(AccessibilityIcons.Subtitles))
            {
                text += config.AccessibilityIconsMap[AccessibilityIcons.Subtitles].ToString();
            }

            if (control.HasSignLanguage && config.AccessibilityIconsMap.ContainsKey(AccessibilityIcons.Ssl))
            {
                text += config.AccessibilityIconsMap[AccessibilityIcons.Ssl].ToString();
            }

            // A forced value wins over the emptiness rule, even when text is empty.
            if (control.IsVisibilityForced != null)
            {
                control.IsVisible = (bool) control.IsVisibilityForced;
            }
            else
            {
                // Example: with ShouldHideIfEmpty true and no glyphs found, the control is hidden.
                // With ShouldHideIfEmpty false, it stays visible with empty text.
                control.IsVisible = !control.ShouldHideIfEmpty || !string.IsNullOrEmpty(text);
            }

            // Text is assigned only when the joined glyphs are non-blank. When every flag is
            // cleared, Text keeps the earlier glyphs and only IsVisible changes.
            if (!string.IsNullOrWhiteSpace(text))
            {
                control.Text = text;
            }
        }
    }
}

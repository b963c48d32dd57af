/*
 * Builds tappable tag labels for a search carousel item, bolding the part of each tag that matches
 * the search query. Colors, fonts and a label style are read lazily from the application's
 * resource dictionary and kept in fields, with a sentinel value meaning "not loaded yet". FillTags
 * rebuilds the given layout from the model's tags and can wrap each label in a bordered frame.
 * Tapping a tag resolves a command through the Autofac container and runs it with the tag text.
 */
using System;
using System.Text.RegularExpressions;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells.SearchTags
{
    public class SearchTags
    {
        /// <summary>
        /// Color.Default is the "not loaded" sentinel, so the getter retries the lookup on every
        /// read until a resource is found.
        /// </summary>
        private Color colorText = Color.Default;
        /// <summary>
        /// White is the sentinel here, so a value of White assigned through the setter is replaced
        /// by the resource color on the next read.
        /// </summary>
        private Color borderColor = Color.White;

        private Color backgroundColor = Color.Black;
        private string fontMedium;
        private string fontRegular;
        private Style label1615Regular;

        public SearchTags()
        {
        }

        private Color ColorText
        {
            get
            {
                // The theme is checked only while nothing is cached, so a color found under one
                // theme stays in use after the theme changes.
                if (colorText == Color.Default)
                {
                    // sets colorText based on what theme we require
                    var colorTextTheme = ApplicationTheme.Current == OSAppTheme.Light
                        ? "ColorText"
                        : "ColorTextDarkMode";
                    if (Application.Current.Resources == null)
                        return colorText;
                    object res;
                    if (Application.Current.Resources.TryGetValue(colorTextTheme, out res))
                        colorText = (Color) res;
                }

                return colorText;
            }
        }

        public Color BorderColor
        {
            get
            {
                // When Resources is null, the null-conditional makes the whole expression null and
                // the current color is kept.
                if (borderColor == Color.White)
                    borderColor = Application
                        .Current
                        .Resources
                        ?.GetResourceOrDefault<Color>("ColorPrimaryDark") ?? borderColor;
                return borderColor;
            }
            set => borderColor = value;
        }

        private Color BackgroundColor
        {
            get
            {
                // Black is the sentinel; if the "ColorBg" resource is itself Black, the lookup
                // repeats on each read.
                if (backgroundColor == Color.Black)
                {
                    if (Application.Current.Resources == null)
                        return backgroundColor;
                    object res;
                    if (Application.Current.Resources.TryGetValue("ColorBg", out res))
                        backgroundColor = (Color) res;
                }

                return backgroundColor;
            }
        }

        public bool IsSolidBorder { get; set; }

        private string FontMedium
        {
            get
            {
                // Null means not loaded; once a resource has been found it is returned without
                // another lookup.
                if (fontMedium != null)
                    return fontMedium;
                if (Application.Current.Resources == null)
                    return fontMedium;
                object res;
                if (!Application.Current.Resources.TryGetValue("FontMedium", out res))
                    return fontMedium;
                var str = res.ToString();
                if (str == null) fontMedium = "";
                fontMedium = str;
                return fontMedium;
            }
        }

        private string FontRegular
        {
            get
            {
                if (fontRegular != null)
                    return fontRegular;
                if (Application.Current.Resources == null)
                    return fontRegular;
                object res;
                if (!Application.Current.Resources.TryGetValue("FontRegular", out res))
                    return fontRegular;
                var str = res.ToString();
                if (str == null) fontRegular = "";
                fontRegular = str;
                return fontRegular;
            }
        }

        /// <summary>
        /// Style of the tag label, cached the same way as the fonts; stays null while the resource
        /// is missing.
        /// </summary>
        private Style Label1615Regular
        {
            get
            {
                if (label1615Regular != null)
                    return label1615Regular;
                if (Application.Current.Resources == null)
                    return label1615Regular;
                object res;
                if (Application.Current.Resources.TryGetValue("Label1615Regular", out res))
                    label1615Regular = (Style) res;
                return label1615Regular;
            }
        }

        public void FillTags(Layout<View> tagsContent, SearchCarouselLiveData model, bool showTagBorder)
        {
            // A null layout or child list leaves everything unchanged; otherwise old tags are
            // cleared before new ones are added.
            if (tagsContent?.Children == null)
                return;
            tagsContent.Children.Clear();

            foreach (var tagModel in model.Tags)
            {
                var label = new Label();
                var formattedString = new FormattedString();
                // Query is lowercased and stripped of special characters, e.g. "rock-n-roll?"
                // becomes "rocknroll", so it matches the lowercased tag.
                var query = Regex.Replace(tagModel.Query.ToLower(), @"[~#%&*{}/<>?|""-]+", "");
                // The capturing group keeps matched text in the result, e.g. tag "Jazz Festival"
                // with query "fest" gives "jazz ", "fest", "ival"; pieces equal to the query get
                // the medium font, the rest regular. Font size comes from the resource's default
                // value, or 14.
                foreach (var str  in Regex.Split(tagModel.Tag.ToLower(), $"({Regex.Escape(query)})"))
                    formattedString.Spans.Add(new Span
                    {
                        Text = str,
                        FontFamily = str.Equals(query) ? FontMedium : FontRegular,
                        FontSize = Application.Current?.Resources
                            .GetResourceOrDefault<OnPlatform<float>>("SearchTagFontSize")?.Default ?? 14
                    });

                label.TextColor = ColorText;
                label.FormattedText = formattedString;
                label.Style = Label1615Regular;
                var tapGestureRecognizer = new TapGestureRecognizer
                {
                    CommandParameter = tagModel.Tag,
                    Command = new Command(parameter =>
                    {
                        // Each tap begins a new lifetime scope and asks the command factory for
                        // "TapTagItemCommand" within it; the tag text is the parameter, and the
                        // command runs only if CanExecute allows it.
                        var scope = AppContainer.Container.BeginLifetimeScope();
                        var command = scope.Resolve<ICommandFactory>().GetCommand("TapTagItemCommand", scope);
                        if (command.CanExecute(parameter))
                            command.Execute(parameter);
                    })
                };
                label.GestureRecognizers.Add(tapGestureRecognizer);
                // Bordered tags are kept to one line with tail truncation and wrapped in a Frame
                // inside a StackLayout with a 5-unit margin.
                if (showTagBorder)
                {
                    var stackLayout = new StackLayout {Margin = new Thickness(5)};
                    label.MaxLines = 1;
                    label.LineBreakMode = LineBreakMode.TailTruncation;
                    var container = new Frame {BorderColor = BorderColor, BackgroundColor = BackgroundColor};
                    // Corner radius comes from the "SearchTagCornerRadius" resource's default
                    // value, or 10 when it is missing.
                    container.CornerRadius = Application.Current?.Resources
                        .GetResourceOrDefault<OnPlatform<float>>("SearchTagCornerRadius")?.Default ?? 10;
                    container.Content = label;
                    // A shadow is drawn only when IsSolidBorder is false.
                    container.HasShadow = !IsSolidBorder;
                    container.Margin = new Thickness(0, 0, 0, 5);
                    // iOS gets 10 units of padding on every side; other platforms get 10
                    // horizontally and 5 vertically.
                    container.Padding = Device.RuntimePlatform == Device.iOS
                        ? new Thickness(10)
                        : new Thickness(10, 5);
                    stackLayout.Children.Add(container);
                    tagsContent.Children.Add(stackLayout);
                }
                else
                {
                    // Without a border the label is added directly, with no line limit.
                    tagsContent.Children.Add(label);
                }
            }
        }
    }
}

/*
 * Renders a row of search tags as tappable labels, highlighting in each tag the part that matches
 * the search query. A binding-context change queues FillTags on the main thread, which rebuilds
 * the labels from the bound SearchTagsContainerTileModel. OnBindingContextUpdated sizes the
 * subheader and scroll view, with narrower widths and no padding for a single-collection view.
 * Colour, fonts and label style come lazily from application resources and are cached once a
 * lookup succeeds.
 */
using System;
using System.Text.RegularExpressions;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Resources;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchTagsContainerCell : FastCell
    {
        /// <summary>
        /// Color.Default marks "not loaded yet", so the resource lookup is retried on each read
        /// until it succeeds and replaces that value.
        /// </summary>
        private Color ColorText
        {
            get
            {
                if (colorText == Color.Default && Application.Current.Resources != null &&
                    Application.Current.Resources.TryGetValue("ColorText", out var value))
                    colorText = (Color) value;
                return colorText;
            }
        }

        private string fontMedium;
        /// <summary>
        /// A null field means the font has not been found yet, so the lookup repeats on later reads
        /// until the resource exists.
        /// </summary>
        private string FontMedium
        {
            get
            {
                if (fontMedium == null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue("FontMedium", out var value))
                    fontMedium = value.ToString();
                return fontMedium;
            }
        }

        private string fontRegular;
        private string FontRegular
        {
            get
            {
                if (fontRegular == null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue("FontRegular", out var value))
                    fontRegular = value.ToString();
                return fontRegular;
            }
        }

        private Style label1615Regular;
        /// <summary>
        /// Cached like the fonts: it stays null, and is looked up again, until the resource is
        /// found.
        /// </summary>
        private Style Label1615Regular
        {
            get
            {
                if (label1615Regular == null &&
                    Application.Current.Resources != null &&
                    Application.Current.Resources.TryGetValue("Label1615Regular", out var value))
                    label1615Regular = (Style) value;
                return label1615Regular;
            }
        }

        /// <summary>
        /// Starting at Color.Default makes the first read of ColorText go to the application
        /// resources.
        /// </summary>
        public SearchTagsContainerCell() => colorText = Color.Default;

        protected override void InitializeCell() => InitializeComponent();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Rebuilding the labels changes the view tree, so FillTags is queued on the main
            // thread rather than run inline.
            Device.BeginInvokeOnMainThread(FillTags);
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            if (BindingContext is SearchTagsContainerTileModel tileModel)
            {
                // A single-collection view uses the screen width minus both content margins with
                // zero padding. Otherwise it uses the full screen width with idiom-specific
                // subheader and content paddings.
                if (tileModel.IsSingleCollectionView)
                {
                    Subheader.WidthRequest = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIuWithDoubleContentMargin");
                    Subheader.SubheaderPadding = new Thickness(0);
                    ScrollView.WidthRequest = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIuWithDoubleContentMargin");
                    TagsContent.Padding = new Thickness(0);
                }
                else
                {
                    Subheader.WidthRequest = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIu");
                    Subheader.SubheaderPadding = Application.Current.Resources.TryGetResource<OnIdiom<Thickness>>("CellSubheaderMargin");
                    ScrollView.WidthRequest = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIu");
                    TagsContent.Padding = Application.Current.Resources.TryGetResource<OnIdiom<Thickness>>("HorizontalContentThickness");
                }
            }
        }

        public void FillTags()
        {
            var sectionViewModel = BindingContext as SearchTagsContainerTileModel;
            // Nothing is done if the layout has not been created yet.
            if (TagsContent?.Children == null)
                return;

            // Clearing happens before the tags check, so a context without tags leaves an empty
            // row instead of stale labels.
            TagsContent.Children.Clear();
            if (sectionViewModel?.Tags == null)
                return;

            foreach (var tagVM in sectionViewModel.Tags)
            {
                if (tagVM is SearchTagTileModel)
                {
                    var item = tagVM as SearchTagTileModel;
                    var label = new Label();
                    var form = new FormattedString();
                    // Both query and tag are lowercased, so matching ignores case and the tag is
                    // shown in lowercase. The listed punctuation is stripped from the query, e.g.
                    // "rock & roll" becomes "rock  roll".
                    var query = Regex.Replace(item.Query.ToLower(), "[~#%&*{}/<>?|\"-]+", "");
                    // The capturing group keeps the matched text in the split result. E.g. tag
                    // "Jazz Rock" with query "rock" gives "jazz ", "rock" and "", so only "rock"
                    // equals the query and gets the medium font.
                    var subStr = Regex.Split(item.Tag.ToLower(), "(" + Regex.Escape(query) + ")");
                    foreach (var v in subStr)
                    {
                        form.Spans.Add(new Span
                        {
                            Text = v,
                            FontFamily = v.Equals(query)
                                ? FontMedium
                                : FontRegular,
                            FontSize = 14
                        });
                    }
                    label.Style = Label1615Regular;
                    label.TextColor = ColorText;
                    label.FormattedText = form;
                    var touchGestureRecognizer = new TapGestureRecognizer
                    {
                        CommandParameter = item.Tag,
                        Command = new Command(parameter =>
                        {
                            // Each tap opens a new lifetime scope and resolves the tap command by
                            // name. The tag text is passed as the parameter, and the command runs
                            // only when CanExecute allows it.
                            var innerContainer = AppContainer.Container.BeginLifetimeScope();
                            var tapItemCommand = innerContainer.Resolve<ICommandFactory>()
                                .GetCommand("TapTagItemCommand", innerContainer);
                            if (tapItemCommand.CanExecute(parameter))
                                tapItemCommand.Execute(parameter);
                        })
                    };
                    label.GestureRecognizers.Add(touchGestureRecognizer);
                    TagsContent.Children.Add(label);
                }
            }
        }
    }
}

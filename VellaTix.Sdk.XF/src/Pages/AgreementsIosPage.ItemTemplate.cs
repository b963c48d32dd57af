/*
 * Builds in code the visual tree for one agreement row on the iOS agreements page. The row is a
 * grid with two auto-height rows and two columns, holding a wrapping definition label, an optional
 * tappable document link, a done icon and a bottom divider. Each child binds to properties of the
 * row's binding context, and both tap recognizers pass that context as their command parameter.
 * Command bindings come from CommandBindingExtension, which is handed a hand-built XAML service
 * provider holding the target followed by its ancestors. Colors switch between light and dark
 * resources through SetOnAppTheme.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class AgreementsIosPage : BaseContentPage
    {
        private object LoadAgreementItemTemplate()
        {
            var rootLayout = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            rootLayout.SetOnAppTheme<object>(VisualElement.BackgroundColorProperty,
                GetResource("ColorCardsBg"), GetResource("ColorCardsBgDarkMode"));
            rootLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // A tap anywhere on the row runs AgreementItemTapCommand. The target-and-parents chain
            // passed here is the recognizer, then the grid, then the page.
            var itemTapRecognizer = new TapGestureRecognizer();
            itemTapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty,
                CreateCommandBinding("AgreementItemTapCommand", TapGestureRecognizer.CommandProperty, itemTapRecognizer, rootLayout, this));
            // Binding to "." passes the row's own binding context to the command, not one of its
            // properties.
            itemTapRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            rootLayout.GestureRecognizers.Add(itemTapRecognizer);

            rootLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The second column is fixed at 48 units for the icon, and the first column takes the
            // remaining width.
            rootLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });

            var definitionLabel = new Label
            {
                Margin = new Thickness(16, 16, 8, 8),
                FontFamily = (string)GetResource("FontRegular"),
                FontSize = (double)GetResource("MediumFontSize"),
                LineBreakMode = LineBreakMode.WordWrap
            };
            // No column is set, so the label stays in column 0 and wraps within the star-width
            // column.
            Grid.SetRow(definitionLabel, 0);
            definitionLabel.SetBinding(Label.TextProperty, new Binding("DefinitionText"));
            definitionLabel.SetOnAppTheme<object>(Label.TextColorProperty,
                GetResource("ColorText"), GetResource("ColorTextDarkMode"));
            rootLayout.Children.Add(definitionLabel);

            var documentUrlLabel = new Label
            {
                Margin = new Thickness(16, 0, 8, 16)
            };
            Grid.SetRow(documentUrlLabel, 1);
            // Visibility is bound to the same description text as Text, through the resource
            // converter, so the link row follows that text.
            documentUrlLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("DefinitionDocumentUrlDescription", converter: (IValueConverter)GetResource("TextToVisibilityConverter")));
            documentUrlLabel.Style = (Style)GetResource("LabelRegular");
            documentUrlLabel.SetBinding(Label.TextProperty, new Binding("DefinitionDocumentUrlDescription"));
            documentUrlLabel.SetOnAppTheme<object>(Label.TextColorProperty,
                GetResource("ColorTextLight"), GetResource("ColorTextLightDarkMode"));

            var urlTapRecognizer = new TapGestureRecognizer();
            // This chain is one level deeper than the row's: recognizer, label, grid, page.
            urlTapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty,
                CreateCommandBinding("TapAgreementUrlCommand", TapGestureRecognizer.CommandProperty, urlTapRecognizer, documentUrlLabel, rootLayout, this));
            urlTapRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            documentUrlLabel.GestureRecognizers.Add(urlTapRecognizer);
            rootLayout.Children.Add(documentUrlLabel);

            var doneIcon = new IconFont
            {
                FontFamily = (string)GetResource("IconFont"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(doneIcon, 1);
            // AgreementValue drives IsVisible directly, so it must yield a bool. With no row set,
            // the icon sits in row 0, column 1.
            doneIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("AgreementValue"));
            doneIcon.SetOnAppTheme<object>(Label.TextColorProperty,
                GetResource("ColorSecondary"), GetResource("ColorSecondaryDarkMode"));
            doneIcon.TextIos = (string)GetResource("FontIconDone");
            doneIcon.VerticalOptions = LayoutOptions.Center;
            rootLayout.Children.Add(doneIcon);

            var divider = new BoxView
            {
                HeightRequest = 0.5,
                Margin = new Thickness(16, 0, 0, 0)
            };
            // The divider shares row 1 with the link label and spans both columns.
            // VerticalOptions.End pins it to the row's bottom, and the 16-unit left margin matches
            // the text inset.
            Grid.SetRow(divider, 1);
            Grid.SetColumnSpan(divider, 2);
            divider.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDividerVisible"));
            divider.SetOnAppTheme<object>(VisualElement.BackgroundColorProperty,
                GetResource("ColorDividerIos"), GetResource("ColorDividerIosDarkMode"));
            divider.VerticalOptions = LayoutOptions.End;
            rootLayout.Children.Add(divider);

            return rootLayout;
        }

        /// <summary>
        /// targetAndParents must list the binding target first, then its ancestors outward.
        /// </summary>
        private static BindingBase CreateCommandBinding(string path, BindableProperty targetProperty, params object[] targetAndParents)
        {
            var serviceProvider = new XamlServiceProvider();
            // One provider instance serves both as the value target and as the reference provider.
            var valueTargetProvider = new SimpleValueTargetProvider(targetAndParents, targetProperty, null);
            serviceProvider.Add(typeof(IProvideValueTarget), valueTargetProvider);
            serviceProvider.Add(typeof(IReferenceProvider), valueTargetProvider);
            var commandBinding = new CommandBindingExtension { Path = path };
            // The cast selects the generic ProvideValue overload, which returns a BindingBase
            // ready for SetBinding.
            return ((IMarkupExtension<BindingBase>)commandBinding).ProvideValue(serviceProvider);
        }
    }
}

/*
 * Builds the item template for packages on the product details page: a name label above a
 * short-description label, bound to each item's PackageName and ShortDescription. Fonts and
 * colours come from shared resources, looked up on the page first and then on the application.
 */
using VellaTix.Sdk.XF.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class ProductDetailsPage : BaseContentPage, IRemoveCastFromNavigation
	{
		private DataTemplate CreatePackageTemplate()
		{
			// The factory runs once for each rendered item, so every item gets its own labels, and
			// resources are looked up at that time.
			return new DataTemplate(() =>
			{
				var packageName = new Label
				{
					FontFamily = (string)GetStaticResource("FontMediumRegular"),
					FontSize = (double)GetStaticResource("SmallFontSize")
				};
				// The text colour switches between the two resources as the app theme changes
				// between light and dark.
				packageName.SetAppThemeColor(Label.TextColorProperty, (Color)GetStaticResource("ColorText"), (Color)GetStaticResource("ColorTextDarkMode"));
				packageName.SetBinding(Label.TextProperty, "PackageName");

				var shortDescription = new Label
				{
					FontFamily = (string)GetStaticResource("FontRegular"),
					FontSize = (double)GetStaticResource("SmallFontSize")
				};
				shortDescription.SetAppThemeColor(Label.TextColorProperty, (Color)GetStaticResource("ColorTextLight"), (Color)GetStaticResource("ColorTextLightDarkMode"));
				shortDescription.SetBinding(Label.TextProperty, "ShortDescription");

				var layout = new StackLayout();
				layout.Children.Add(packageName);
				layout.Children.Add(shortDescription);
				return layout;
			});
		}

		private object GetStaticResource(string key)
		{
			// Page entries take precedence. A key missing from both dictionaries makes the
			// application indexer throw.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			return Application.Current.Resources[key];
		}
	}
}

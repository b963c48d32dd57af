/*
 * Builds the two item templates for the landing page: a small fixed-size logo image, and a content
 * card made of an image and title and genre labels. Both bind by property name to each item's
 * binding context, and take colors and styles from FindResource.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Beltetec.XF.Pages
{
	public partial class LandingPortraitPage : VellaTix.Sdk.XF.Pages.BaseContentPage
	{
		private DataTemplate CreateLogoTemplate()
		{
			// The factory runs once for each item shown, so every item gets its own CachedImage
			// bound to that item's ImageUrl.
			return new DataTemplate(() =>
			{
				var image = new CachedImage
				{
					Margin = new Thickness(20),
					WidthRequest = 77,
					HeightRequest = 39,
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Center,
					LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
				return image;
			});
		}

		private DataTemplate CreateContentTemplate()
		{
			return new DataTemplate(() =>
			{
				var layout = new StackLayout();

				// FindResource runs when each card is built, not when the template is created, so
				// the resources must exist by the time items appear.
				var image = new CachedImage
				{
					Aspect = Aspect.AspectFill,
					BackgroundColor = FindResource<Color>("ColorPrimary"),
					DownsampleToViewSize = true,
					HorizontalOptions = LayoutOptions.Center,
					LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
					VerticalOptions = LayoutOptions.Center
				};
				// The image size comes from each item's ItemWidth and ItemHeight rather than a
				// fixed size, and AspectFill crops the picture to fill that box.
				image.SetBinding(VisualElement.WidthRequestProperty, "ItemWidth");
				image.SetBinding(VisualElement.HeightRequestProperty, "ItemHeight");
				image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
				layout.Children.Add(image);

				var titleLabel = new Label
				{
					Margin = new Thickness(0, 8, 0, 0),
					HorizontalOptions = LayoutOptions.Start,
					HorizontalTextAlignment = TextAlignment.Start,
					Style = FindResource<Style>("LabelRoboto16Regular"),
					TextColor = FindResource<Color>("ColorText"),
					VerticalOptions = LayoutOptions.Start
				};
				titleLabel.SetBinding(Label.TextProperty, "Title");
				layout.Children.Add(titleLabel);

				var genreLabel = new Label
				{
					Margin = new Thickness(0),
					HorizontalOptions = LayoutOptions.Start,
					HorizontalTextAlignment = TextAlignment.Start,
					Style = FindResource<Style>("LabelRoboto14Regular"),
					TextColor = FindResource<Color>("ColorTextLight"),
					VerticalOptions = LayoutOptions.Start
				};
				genreLabel.SetBinding(Label.TextProperty, "Genre");
				layout.Children.Add(genreLabel);

				return layout;
			});
		}

		/// <summary>
		/// Looks in the page's own Resources first, then falls back to the application's
		/// dictionary; a key found in neither place, or a value that isn't a T, makes the call
		/// throw.
		/// </summary>
		private T FindResource<T>(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return (T)value;
			}
			return (T)Application.Current.Resources[key];
		}
	}
}

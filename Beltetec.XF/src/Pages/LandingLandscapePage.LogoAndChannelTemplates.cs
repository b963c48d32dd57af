/*
 * Loads the landing page's layout from XAML and wires named elements to fields. It also defines
 * helper classes that build data template views in code: a centred logo image, and a channel card
 * made of an image, a title and a genre label. Each template class holds the owning page and an
 * array of ancestor objects. The channel template searches that array for resources before it
 * falls back to the application's resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Pages;

namespace Beltetec.XF.Pages
{
	public partial class LandingLandscapePage : BaseContentPage
	{
        /// <summary>
        /// LoadFromXaml must run before the FindByName lookups, because the named elements exist
        /// only once the XAML has been loaded into this page.
        /// </summary>
        void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::Beltetec.XF.Pages.LandingLandscapePage));
            LandingPage = this.FindByName<global::VellaTix.Sdk.XF.Pages.BaseContentPage> ("LandingPage");
            MainGrid = this.FindByName<global::Xamarin.Forms.Grid> ("MainGrid");
            JoinUsButton = this.FindByName<global::VellaTix.Sdk.XF.Controls.ExtendedButton> ("JoinUsButton");
        }

        /// <summary>
        /// Builds the logo view. Its only data-driven value is the image source, bound to the
        /// item's ImageUrl.
        /// </summary>
        private sealed class LogoTemplate
        {
            internal object[] parentValues;
            internal LandingLandscapePage root;

            /// <summary>
            /// Each call creates a new CachedImage, so every templated item gets its own view
            /// instance.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var __FFImageLoading_Forms_CachedImage = new global::FFImageLoading.Forms.CachedImage();
                // Thickness(20) applies 20 units on all four sides, so the 77 by 39 image takes up
                // 117 by 79 including margin.
                __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(20));
                __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 77d);
                __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 39d);
                // Downsampling decodes the image at the requested view size rather than at full
                // resolution.
                __FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
                __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                // The converter turns the file name into an image source that is shown while the
                // bound image loads.
                __FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("placeholder.png"));
                // The ImageUrl path resolves against the binding context that the hosting view
                // assigns to each item.
                __FFImageLoading_Forms_CachedImage.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding("ImageUrl"));
                __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                return __FFImageLoading_Forms_CachedImage;
            }
        }

        /// <summary>
        /// Builds a channel card whose image size, image source, title and genre all come from
        /// bindings on the item.
        /// </summary>
        private sealed class ChannelTemplate
        {
            /// <summary>
            /// The array order is the search order used by FindStaticResource; the first match
            /// wins.
            /// </summary>
            internal object[] parentValues;
            internal LandingLandscapePage root;

            /// <summary>
            /// Logic to showing data to user
            /// </summary>
            /// <returns>The data view of DataTemplate.</returns>
            internal object LoadDataTemplate()
            {
                // With the StackLayout's default vertical orientation, the image, title and genre
                // are stacked top to bottom in the order they are added.
                var __Xamarin_Forms_StackLayout = new global::Xamarin.Forms.StackLayout();
                {
                    global::FFImageLoading.Forms.CachedImage __FFImageLoading_Forms_CachedImage;
                    __FFImageLoading_Forms_CachedImage = new global::FFImageLoading.Forms.CachedImage();
                    // Width and height come from the item's ItemWidth and ItemHeight, so each item
                    // controls its own image size. AspectFill then crops the image to fill that
                    // box.
                    __FFImageLoading_Forms_CachedImage.SetBinding(global::Xamarin.Forms.VisualElement.WidthRequestProperty, new global::Xamarin.Forms.Binding("ItemWidth"));
                    __FFImageLoading_Forms_CachedImage.SetBinding(global::Xamarin.Forms.VisualElement.HeightRequestProperty, new global::Xamarin.Forms.Binding("ItemHeight"));
                    __FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.AspectProperty, global::Xamarin.Forms.Aspect.AspectFill);
                    // The resource is looked up and cast to Color on every call, so a missing key
                    // or a value of another type fails when the view is created.
                    __FFImageLoading_Forms_CachedImage.BackgroundColor = (global::Xamarin.Forms.Color)FindStaticResource("ColorPrimary");
                    __FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty, true);
                    __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                    __FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("placeholder.png"));
                    __FFImageLoading_Forms_CachedImage.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding("ImageUrl"));
                    __FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                    __Xamarin_Forms_StackLayout.Children.Add(__FFImageLoading_Forms_CachedImage);
                }
                {
                    global::Xamarin.Forms.Label __Xamarin_Forms_Label;
                    __Xamarin_Forms_Label = new global::Xamarin.Forms.Label();
                    // Thickness(0, 8, 0, 0) is left, top, right, bottom, which puts an 8 unit gap
                    // above the title only.
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 8, 0, 0));
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Start"));
                    // The TextColor set below is a local value, so it overrides any text colour
                    // the style sets.
                    __Xamarin_Forms_Label.Style = (global::Xamarin.Forms.Style)FindStaticResource("LabelRoboto16Regular");
                    __Xamarin_Forms_Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Title"));
                    __Xamarin_Forms_Label.TextColor = (global::Xamarin.Forms.Color)FindStaticResource("ColorText");
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                    __Xamarin_Forms_StackLayout.Children.Add(__Xamarin_Forms_Label);
                }
                {
                    global::Xamarin.Forms.Label __Xamarin_Forms_Label;
                    __Xamarin_Forms_Label = new global::Xamarin.Forms.Label();
                    // A zero margin keeps the genre directly under the title.
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0));
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Start"));
                    __Xamarin_Forms_Label.Style = (global::Xamarin.Forms.Style)FindStaticResource("LabelRoboto14Regular");
                    __Xamarin_Forms_Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Genre"));
                    __Xamarin_Forms_Label.TextColor = (global::Xamarin.Forms.Color)FindStaticResource("ColorTextLight");
                    __Xamarin_Forms_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                    __Xamarin_Forms_StackLayout.Children.Add(__Xamarin_Forms_Label);
                }
                return __Xamarin_Forms_StackLayout;
            }

            /// <summary>
            /// Walks parentValues in order and returns the first VisualElement resource matching
            /// the key, skipping entries that are not VisualElements. When parentValues is null or
            /// nothing matches, it reads Application.Current.Resources, whose indexer throws
            /// KeyNotFoundException for an absent key.
            /// </summary>
            private object FindStaticResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is global::Xamarin.Forms.VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }
                return global::Xamarin.Forms.Application.Current.Resources[key];
            }
        }

        private sealed partial class ListTemplate
        {
            /// <summary>
            /// Holds the same ancestor array and page reference as the other template classes.
            /// </summary>
            internal object[] parentValues;
            internal LandingLandscapePage root;
        }
	}
}

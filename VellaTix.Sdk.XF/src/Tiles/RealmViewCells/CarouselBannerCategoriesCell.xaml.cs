/*
 * Sets up a XAML-compiled cell: once the markup loads, its banner gallery element is handed to the
 * base class as the nested grid view.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Tiles.Extensions;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    /// <inheritdoc />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselBannerCategoriesCell
    {
        /// <inheritdoc />
        protected override void InitializeCell()
        {
            InitializeComponent();
            // InitializeComponent is what creates BannersGallery, so this assignment must follow
            // it; before that call the field is still null.
            NestedGridView = BannersGallery;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}

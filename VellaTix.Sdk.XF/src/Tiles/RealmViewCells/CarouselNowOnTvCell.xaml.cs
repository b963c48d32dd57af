/*
 * A view cell whose layout comes from its XAML markup, compiled at build time and loaded in
 * InitializeCell; binding context changes get only the base handling.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselNowOnTvCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the controls declared in the XAML; without this call the cell has no content.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // The override adds no behaviour, so only the base class reacts to a new binding
            // context.
            base.OnBindingContextChanged();
        }
    }
}

using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The products a promo code unlocks: each row is built by CreateItemTemplate (PromoCodePage.cs);
    /// tapping one opens its product page through the controller.
    /// </summary>
    public partial class PromoCodePage
    {
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (ProductsList.ItemTemplate == null)
            {
                ProductsList.ItemTemplate = CreateItemTemplate();
                ProductsList.ItemTapped += (sender, e) => (BindingContext as Controllers.PromoCodeController)?.GoToProductDetailsPage.Execute(e.Item);
            }
        }
    }
}

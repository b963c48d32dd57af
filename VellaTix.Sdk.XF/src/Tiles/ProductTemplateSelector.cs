/*
 * Maps vods page items to a header, filter or poster-collection cell by matching the item's
 * ControlType string against full type names; anything else gets no key and no template.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class ProductTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        private const string ProductHeader = "ProductHeader";
        private const string FilterControl = "FilterControl";
        private const string ProductAsset = "ProductAsset";

        private readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            [ProductHeader] = new DataTemplate(typeof(ProductHeaderCell)),
            [FilterControl] = new DataTemplate(typeof(FiltersControlCell)),
            [ProductAsset] = new DataTemplate(typeof(ProductAssetPosterCollectionCell))
        };

        protected override DataTemplate OnSelectTemplate(
            object item,
            BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            if (item is VodsPageLiveData.VodsPageItem pageData)
            {
                string key = null;
                // ControlType is compared with Type.ToString(), which gives the
                // namespace-qualified name, so only full names match.
                if (pageData.ControlType == typeof(ProductHeaderCell).ToString())
                {
                    key = ProductHeader;
                }

                if (pageData.ControlType == typeof(FiltersControlCell).ToString())
                {
                    key = FilterControl;
                }

                // The asset case matches the data type name rather than the cell type it selects.
                if (pageData.ControlType == typeof(AssetLiveData).ToString())
                {
                    key = ProductAsset;
                }

                // A page item whose ControlType matches none of the three names leaves key null
                // and drops through to the empty result below.
                if (key != null)
                {
                    return (key, dataTemplates[key]);
                }
            }

            // Both parts are null here, so OnSelectTemplate returns a null template for unmatched
            // items.
            return (null, null);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}

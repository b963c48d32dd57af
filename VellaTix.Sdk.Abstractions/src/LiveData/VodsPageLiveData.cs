using System.Collections.Generic;
using PropertyChanged;
using Realms;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// The stored content of a VOD list page: its tiles, the rows of a product page and how far it
    /// was paged. One object per parameter set (see GenerateId).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VodsPageLiveData : RealmObject
    {
        [PrimaryKey]
        [DoNotNotify]
        public string Id { get; set; }

        public IList<AssetLiveData> Tiles { get; }

        public IList<VodsPageItem> Items { get; }

        public PaginationModel Pagination { get; set; }

        /// <summary>
        /// The key of the stored page: the same category, collection, product, layout, product type
        /// and purchased filter give the same object.
        /// </summary>
        public static string GenerateId(VodsPageParameters parameters)
        {
            return string.Join("|", nameof(VodsPageLiveData), parameters?.CategoryCodename, parameters?.CollectionCodename, parameters?.ProductCodename,
                parameters?.LayoutKind, parameters?.ProductType?.ToString(), parameters?.ShowPurchasedVods?.ToString());
        }

        /// <summary>
        /// One row of a product page: a header or filter control (by its type name) or an asset.
        /// </summary>
        [Preserve(AllMembers = true)]
        public class VodsPageItem : EmbeddedObject, IIGVFullSpanItem
        {
            /// <summary>
            /// The full type name of the row's control; asset rows keep the AssetLiveData name.
            /// </summary>
            public string ControlType { get; set; } = typeof(AssetLiveData).ToString();

            public bool RenderItemOnFullSpan { get; set; }

            public AssetLiveData Asset { get; set; }
        }
    }
}

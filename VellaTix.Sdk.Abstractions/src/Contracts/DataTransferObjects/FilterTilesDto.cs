/*
 * Caches one page of filtered purchased tiles in Realm under a string primary key, keeping the
 * tiles as embedded objects in a Realm-managed list next to the pagination data.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using PropertyChanged;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    [Realms.Preserve(AllMembers =true)]
    public class FilterTilesDto: Realms.RealmObject
    {
        [Realms.PrimaryKey]
        [DoNotNotify]
        public string Id { get; set; }

        public IList<PurchasedTileResult> Tiles { get; }

        [DoNotNotify]
        public PaginationResult Pagination { get; set; }

        [Realms.Preserve]
        public FilterTilesDto() { }

        public FilterTilesDto(string id)
        {
            Id = id;
        }
    }
}

/*
 * Caches a list of tile categories in Realm under a string primary key. The Categories list has no
 * setter, so callers fill it by adding items.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using PropertyChanged;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    [Realms.Preserve(AllMembers = true)]
    public class GetCategoriesDto : Realms.RealmObject
    {
        [Realms.PrimaryKey]
        [DoNotNotify]
        public string Id { get; set; }

        public IList<TileCategory> Categories { get; }

        [Realms.Preserve]
        public GetCategoriesDto() { }

        public GetCategoriesDto(string id)
        {
            Id = id;
        }
    }
}

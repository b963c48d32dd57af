/*
 * Stores the search page in Realm as a record holding its carousels, keyed by an Id that defaults
 * to a fixed value.
 */
using System.Collections.Generic;
using Realms;
using Realms.Weaving;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>Search page</summary>
    [Preserve(AllMembers = true)]
    public class SearchPageLiveData : RealmObject
    {
        /// <summary>
        /// Default value of Id, so every record left with the default Id shares one primary key.
        /// </summary>
        public const string PrimaryKeyId = nameof(SearchPageLiveData);

        /// <summary>Id</summary>
        [PrimaryKey]
        [DoNotNotify]
        public string Id { get; set; } = PrimaryKeyId;

        /// <summary>Carousels</summary>
        public IList<SearchCarouselLiveData> Items { get; }
    }
}

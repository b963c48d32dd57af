using System.Collections.Generic;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// A user's playlist (favourites, locked channels, starred) as last downloaded: its items by
    /// content codename.
    /// </summary>
    public class PlaylistMediaContentDto : RealmObject
    {
        /// <summary>
        /// The playlist codename, e.g. "favourites".
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }

        public IDictionary<string, BaseTileDto> PlaylistDictionary { get; }
    }
}

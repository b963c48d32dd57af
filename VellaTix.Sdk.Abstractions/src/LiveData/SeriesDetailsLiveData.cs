using System.Collections.Generic;
using Realms;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>Live data for series episodes & seasons</summary>
    [Preserve(AllMembers = true)]
    public class SeriesDetailsLiveData : EmbeddedObject
    {
        /// <summary>Selected series</summary>
        [DoNotNotify]
        public AssetLiveData Series { get; set; }

        /// <summary>Episode groups - related to Seasons</summary>
        public IList<EpisodeGroupLiveData> EpisodeGroups { get; }

        /// <summary>To use Play on Episode button - one of episodes - usually first episode of series </summary>
        [DoNotNotify]
        public AssetLiveData EpisodeToPlay { get; set; }

        /// <summary>To change/see selected season</summary>
        [DoNotNotify]
        public string SelectedSeasonId { get; set; }
    }
}

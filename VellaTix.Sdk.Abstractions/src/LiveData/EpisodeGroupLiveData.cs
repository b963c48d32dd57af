/*
 * Describes one group of episodes as a Realm embedded object, stored only inside a parent object.
 * Every property except Episodes is excluded from change notification.
 */
using System.Collections.Generic;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData
{

    public class EpisodeGroupLiveData : EmbeddedObject
    {
        [PreserveAttribute]
        [DoNotNotify]
        public string Title { get; set; }

        /// <summary>
        /// Get-only because Realm owns list properties, so code edits the items rather than
        /// replacing the list.
        /// </summary>
        [PreserveAttribute]
        public IList<AssetLiveData> Episodes { get; }


        [PreserveAttribute]
        [DoNotNotify]
        public bool IsSelected { get; set; }

        [PreserveAttribute]
        [DoNotNotify]
        public bool IsSeason { get; set; }

        [PreserveAttribute]
        [DoNotNotify]
        public int? SeasonNumber { get; set; }

        [PreserveAttribute]
        [DoNotNotify]
        public int? FirstEpisodeNumber { get; set; }

        [PreserveAttribute]
        [DoNotNotify]
        public int? LastEpisodeNumber { get; set; }
    }
}

/*
 * Realm-embedded records for time markers within a tile's media files. Each media-file entry holds
 * a list of markers, and a marker may point to a person. A marker's kind is persisted as a private
 * integer and exposed as an enum through an ignored wrapper property.
 */
using Newtonsoft.Json;
using Realms;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TileMediaFileTimeMarker : EmbeddedObject
    {
        [PropertyChanged.DoNotNotify]
        public string MediaFileRoleCodename { get; set; }

        [PropertyChanged.DoNotNotify]
        public int MediaFileId { get; set; }

        [PropertyChanged.DoNotNotify]
        public int? DurationSeconds { get; set; }

        /// <summary>
        /// Getter-only, so callers add and remove items on this list rather than replacing it.
        /// </summary>
        public IList<TileTimeMarker> TimeMarkers { get; }
    }

    public class TileTimeMarker : EmbeddedObject
    {
        [PropertyChanged.DoNotNotify]
        public string DisplayName { get; set; }

        [PropertyChanged.DoNotNotify]
        public int StartSeconds { get; set; }

        [PropertyChanged.DoNotNotify]
        public int StopSeconds { get; set; }

        [PropertyChanged.DoNotNotify]
        public bool SecondsFromEnd { get; set; } = false;

        /// <summary>
        /// Realm does not persist this; reads and writes go through TypeValue. Casting any stored
        /// int gives a MarkerType even if no member has that value, and an unset marker reads as
        /// (MarkerType)0.
        /// </summary>
        [Ignored]
        public MarkerType Type
        {
            get => (MarkerType)TypeValue;
            set
            {
                // Skips the store and the notification when the value is unchanged, so listeners
                // hear only real changes.
                if (Type == value)
                    return;
                TypeValue = (int)value;
                RaisePropertyChanged();
            }
        }

        [PropertyChanged.DoNotNotify]
        private int TypeValue { get; set; }

        [PropertyChanged.DoNotNotify]
        public string ImageUrl { get; set; }

        [PropertyChanged.DoNotNotify]
        public TilePersonTimeMarker Person { get; set; }
    }

    public class TilePersonTimeMarker : EmbeddedObject
    {
        [PropertyChanged.DoNotNotify]
        public string Codename { get; set; }

        [PropertyChanged.DoNotNotify]
        public int Id { get; set; }
    }
}

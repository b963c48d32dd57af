/*
 * Stores a list of channel tiles with an expiry time as a Realm object, keyed by a string that
 * GetId builds from a playable-stream flag. Each property uses its own backing field until the
 * object is managed by a Realm, and goes through the Realm accessors after that.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Infrastructure;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    public class FilterChannelTilesDto : RealmObject, IExpirationItem
    {
        private const string FilterChannelTilesId = "filterChannelTiles";

        private string id;

        [Preserve]
        public FilterChannelTilesDto()
        {
        }

        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        [Preserve]
        public string Id
        {
            get => IsManaged ? (string) GetValue(nameof(Id)) : id;

            set
            {
                // Unmanaged objects keep the key in the field and raise the change notification by
                // hand, while managed ones write it through SetValueUnique.
                if (!IsManaged)
                {
                    id = value;
                    RaisePropertyChanged(nameof(Id));
                }
                else
                {
                    SetValueUnique(nameof(Id), value);
                }
            }
        }
        
        private IList<BaseTileDto> baseChannels;

        [Preserve]
        public IList<BaseTileDto> BaseChannels => baseChannels ?? (baseChannels = GetListValue<BaseTileDto>(nameof(BaseChannels)));

        /// <summary>
        /// The nullable flag is formatted into the key: true gives "filterChannelTiles.True", and
        /// null gives "filterChannelTiles." with nothing after the dot.
        /// </summary>
        public static string GetId(bool? hasPlayableStream) => $"{FilterChannelTilesId}.{hasPlayableStream}";

        private DateTimeOffset expirationTime;
        
        [PropertyChanged.DoNotNotify]
        [Preserve]
        public DateTimeOffset ExpirationTime
        {
            get => IsManaged ? (DateTimeOffset)GetValue(nameof(ExpirationTime)) : expirationTime;
            set
            {
                if (!IsManaged)
                {
                    expirationTime = value;
                    RaisePropertyChanged(nameof(ExpirationTime));
                }
                else
                {
                    SetValue(nameof(ExpirationTime), value);
                }
            }
        }

        /// <summary>
        /// The comparison is strict, so an item whose ExpirationTime equals now is not yet expired.
        /// </summary>
        public bool IsExpired(DateTimeOffset now) => ExpirationTime < now;
    }
}

/*
 * Compares playback condition entries only by their start and stop seconds, so distinct objects
 * with the same window count as equal; the ad marker service uses it to check whether an incoming
 * advert list matches the stored markers.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AdMarkerEqualityComparer : IEqualityComparer<PlaybackConditionEntry>
    {
        public bool Equals(PlaybackConditionEntry x, PlaybackConditionEntry y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (ReferenceEquals(x, null))
            {
                return false;
            }

            if (ReferenceEquals(y, null))
            {
                return false;
            }

            return x.StartSeconds == y.StartSeconds
                && x.StopSeconds == y.StopSeconds;
        }

        public int GetHashCode(PlaybackConditionEntry obj)
        {
            // Hashes the same two values that Equals compares, so entries that are equal also hash
            // alike.
            return System.HashCode.Combine(obj.StartSeconds, obj.StopSeconds);
        }
    }
}

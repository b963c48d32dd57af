using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckAcquireContentResponse: ServiceResponse
    {
        /// <summary>
        /// Starts the dictionary empty, so callers can add conditions without a null check unless
        /// something assigns null later.
        /// </summary>
        public CheckAcquireContentResponse()
        {
            PlaybackConditions = new Dictionary<string, object>();
        }

        /// <summary>
        /// Values are typed as object, so callers must know the type each condition key carries.
        /// </summary>
        public Dictionary<string, object> PlaybackConditions { get; set; }

        /// <summary>
        /// Set to true from e.g. plugin, overrides everything
        /// </summary>
        public bool ForceDeny { get; set; }
    }
}

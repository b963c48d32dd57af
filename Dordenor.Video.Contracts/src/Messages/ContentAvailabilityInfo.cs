/*
 * Describes a content item's access level, the transaction it was acquired with, and the
 * transactions that could acquire it.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class ContentAvailabilityInfo
    {
        public MovieAccessLevel AccessLevel { get; set; }

        public EnablingTransactionResult AcquiredWith { get; set; }

        public List<EnablingTransactionResult> CanBeAcquiredWith { get; set; }
    }
}

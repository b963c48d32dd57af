using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    /// <summary>
    /// CanPlay and CanPlayInFuture are separate flags; access that starts later sets only the
    /// second, with AvailableFrom giving when.
    /// </summary>
    public class CheckContentRightsResponse : ServiceResponse
    {
        /// <summary>
        /// If true the user has got access to the content.
        /// </summary>
        public bool CanPlay { get; set; }

        /// <summary>
        /// If true user will be able to access the content in the future (e.g. on start date of rent).
        /// </summary>
        public bool CanPlayInFuture { get; set; }

        /// <summary>
        /// CanBuy flag.
        /// </summary>
        public bool CanBuy { get; set; }

        /// <summary>
        /// Final date/time until the content is available.
        /// </summary>
        public DateTimeOffset? AvailableTo { get; set; }

        /// <summary>
        /// Date/time since the content is available.
        /// </summary>
        public DateTimeOffset? AvailableFrom { get; set; }

        /// <summary>
        /// Purchase options.
        /// </summary>
        public PurchaseOptionResult PurchaseOptions { get; set; }

        /// <summary>
        /// Play options.
        /// </summary>
        public List<PlayOption> PlayOptions { get; set; }
    }
}

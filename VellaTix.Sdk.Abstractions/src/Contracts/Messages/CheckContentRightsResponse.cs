/*
 * Answers a rights check: whether the content can be played or bought, the window in which it is
 * available, the purchase options and the play options.
 */
using System;
using System.Collections.Generic;
using PlayOption = Dordenor.Video.Contracts.Messages.PlayOption;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckContentRightsResponse : ServiceResponse
    {
        public bool CanPlay { get; set; }

        public bool CanBuy { get; set; }

        public DateTimeOffset? AvailableTo { get; set; }

        public DateTimeOffset? AvailableFrom { get; set; }

        public PurchaseOptionResult PurchaseOptions { get; set; }

        public List<PlayOption> PlayOptions { get; set; }
    }
}

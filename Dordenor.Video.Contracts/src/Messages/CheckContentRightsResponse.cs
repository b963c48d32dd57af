/*
 * Says whether the user can play or buy a content item, with an optional availability window given
 * as offsets, the purchase options and a list of play options.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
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

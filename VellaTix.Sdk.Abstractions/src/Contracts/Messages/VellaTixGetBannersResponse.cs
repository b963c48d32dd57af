/*
 * Service response carrying a slot and its banner results. Banners stays null until set.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
	public class VellaTixGetBannersResponse : ServiceResponse
	{
        public SlotResult Slot { get; set; }

        public List<VellaTixBannerResult> Banners { get; set; }

    }
}

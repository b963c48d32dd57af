/*
 * Extends the base content parser so that the VMAP ad URL it extracts from the additional info
 * passes through the VMAP URL manager before it is returned. All other parsing is inherited
 * unchanged.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace Beltetec.Portable.Services.Implementations
{
	public class BeltetecAcquireContentParser : AcquireContentParser
	{
		private readonly IVmapUrlManager vmapUrlManager;

		public BeltetecAcquireContentParser(ISentryClient sentryClient, 
			DrmDescription drmDescription, 
			IMapper mapper,
			IVmapUrlManager vmapUrlManager) : base(sentryClient, drmDescription, mapper)
		{
			this.vmapUrlManager = vmapUrlManager;
		}

		protected override string GetVmapUrl(Dictionary<string, object> additionalInfo)
		{
			// If the base lookup returns null, the manager hands null back as it is.
			var vmapUrl = base.GetVmapUrl(additionalInfo);
			return vmapUrlManager.JoinAdditionalParameters(vmapUrl);
		}
	}
}

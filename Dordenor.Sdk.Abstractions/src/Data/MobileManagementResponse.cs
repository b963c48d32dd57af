/*
 * ServiceResponse that carries a mobile-management CheckVersionResponse.
 */
using Dordenor.Common;
using Dordenor.Belberel.MobileManagement.Contracts.Messages;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class MobileManagementResponse : ServiceResponse
	{
		public CheckVersionResponse CheckVersion { get; set; }
	}
}

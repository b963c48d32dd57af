/*
 * Token states numbered from 1, so a default value of 0 matches no named member.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public enum TokenValidity
	{
        NoData = 1,

        Valid,

        Expired
	}
}

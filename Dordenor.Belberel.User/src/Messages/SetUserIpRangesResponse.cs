using Dordenor.Common;

namespace Dordenor.IpRestriction.Contract.Messages
{
    /// <summary>
    /// Reply to an IP range sync, carrying only the shared service response fields.
    /// </summary>
    public class SetUserIpRangesResponse : ServiceResponse
    {

    }
}

using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result of merging users.
    /// </summary>
    public class MergeUsersResult : ServiceResultBase
    {
    }
}

/*
 * Reply to adding content to a playlist; no fields beyond ServiceResultBase.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class AddMediaContentPlaylistResult : ServiceResultBase
    {
    }
}

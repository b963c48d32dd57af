/*
 * Turns an aliased AcquireContentResponseV2 into playback data, asynchronously.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Threading.Tasks;
using AcquireContentResponseV2 = Dordenor.Video.Contracts.AcquireContentResponseV2;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAcquireContentParser
    {
        Task<Data.PlaybackData> ParseAcquireContentAsync(AcquireContentResponseV2 response);
    }
}

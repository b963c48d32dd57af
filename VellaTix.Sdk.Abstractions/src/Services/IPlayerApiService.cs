/*
 * Acquires content for playback in one call. It takes AcquireContentV2Args and returns
 * AcquireContentResponseV2 inside an ApiResponseWrapper, and both types are aliases from a video
 * contracts namespace.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using AcquireContentResponseV2 = Dordenor.Video.Contracts.AcquireContentResponseV2;
using AcquireContentV2Args = Dordenor.Video.Contracts.AcquireContentV2Args;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerApiService
    {
        Task<ApiResponseWrapper<AcquireContentResponseV2>> AcquireContentAsync(AcquireContentV2Args args);
    }
}

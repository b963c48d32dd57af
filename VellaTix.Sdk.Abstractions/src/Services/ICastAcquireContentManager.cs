/*
 * Acquires cast DRM data for a content codename asynchronously.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ICastAcquireContentManager
    {
        Task<CastDrmData> CallCastAcquireContentAsync(string codename);
    }
}

/*
 * Async rights checks: one boolean for a set of product codenames, and recording rights for a
 * single channel.
 */
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IContentRightsService
    {
        Task<bool> GetPackageRightsAsync(string[] productCodenames);
        Task<RecordingRights> GetRecordingRightsAsync(string channelCodename);
    }
}

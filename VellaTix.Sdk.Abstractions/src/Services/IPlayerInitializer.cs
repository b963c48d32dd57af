/*
 * Starts and controls playback from a URL, a codename or a DRM URL with license type, license URL
 * and custom data. It also offers pause, resume, retry and state queries, and SetAssetDetails
 * passes in the tile id and video type.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerInitializer
    {
        PlaybackInfo GetPlaybackInfo();
        bool IsPlaying();
        void PausePlayer();

        Task PlayDrmAsync(string url, DrmSystemType licenseType, string licenseUrl, string customData);

        Task PlayFromCodenameAsync(string codename);

        Task PlayFromUrlAsync(string url, string codename = null);

        void ResumePlayer();

        Task RetryPlayAsync();
        void SetAssetDetails(string tileId, VideoType videoType);
    }
}

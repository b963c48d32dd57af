/*
 * Produces one description string for an audio track from its language, a nullable subtype and two
 * optional names.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using Contracts.Messages;
    using MediaTrackSubtype = Dordenor.Video.Contracts.Messages.MediaTrackSubtype;

    public interface IAudioTrackDescriptionService
    {
        string GetTrackDescription(string language, MediaTrackSubtype? mediaTrackSubtype, string trackName = null, string trackDisplayName = null);
    }
}

/*
 * Reuses the media content post-filter arguments for movies without adding any fields.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class MoviePostFilterArgs : MediaContentPostFilterArgs
    {
    }
}

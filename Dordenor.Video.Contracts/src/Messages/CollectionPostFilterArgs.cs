/*
 * Collection-specific subclass of MediaContentPostFilterArgs with no members of its own.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class CollectionPostFilterArgs : MediaContentPostFilterArgs
    {
    }
}

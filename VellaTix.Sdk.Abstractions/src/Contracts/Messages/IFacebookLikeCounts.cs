/*
 * Tile contract with an optional like count stored as a nullable int.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IFacebookLikeCounts
    {
        int? FacebookLikeCounts { get; set; }
    }
}

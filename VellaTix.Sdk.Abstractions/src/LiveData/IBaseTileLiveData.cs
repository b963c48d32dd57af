/*
 * Tile identity with the same five members as IBaseLiveData, though neither interface extends the
 * other.
 */
namespace VellaTix.Sdk.Abstractions.LiveData
{
    public interface IBaseTileLiveData
    {
        string Id { get; set; }
        string Type { get; set; }
        string Codename { get; set; }
        int OriginEntityId { get; set; }
        string Fingerprint { get; set; }
    }
}

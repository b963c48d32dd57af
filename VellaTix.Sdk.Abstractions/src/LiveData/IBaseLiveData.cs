/*
 * Basic identity for live data: id, type, codename, origin entity id and fingerprint.
 */
namespace VellaTix.Sdk.Abstractions.LiveData
{
    public interface IBaseLiveData
    {
        string Id { get; set; }
        string Type { get; set; }
        int OriginEntityId { get; set; }
        string Codename { get; set; }
        string Fingerprint { get; set; }
    }
}

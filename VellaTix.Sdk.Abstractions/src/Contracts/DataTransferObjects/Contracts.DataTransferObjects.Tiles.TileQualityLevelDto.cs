/*
 * Realm-embedded quality level: a nullable id, a name and a codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

using Realms;

public partial class TileQualityLevelDto : EmbeddedObject
{
    public int? Id { get; set; }

    public string QualityLevelName { get; set; }

    public string QualityLevelCodename { get; set; }

    /// <summary>
    /// Returns a fresh, unmanaged copy that can be attached to another parent object.
    /// </summary>
    public TileQualityLevelDto DeepClone() => new()
    {
        Id = Id,
        QualityLevelName = QualityLevelName,
        QualityLevelCodename = QualityLevelCodename
    };
}

/*
 * Holds a gallery image's URL and description as a Realm embedded object.
 */
using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData;

/// <summary>
/// Content asset gallery image details
/// </summary>
public class AssetGalleryImage : EmbeddedObject
{
    public string Url { get; set; }

    public string PhotoDescription { get; set; }

    /// <summary>
    /// Returns a new instance with both strings copied.
    /// </summary>
    public AssetGalleryImage DeepClone() => new()
    {
        Url = Url,
        PhotoDescription = PhotoDescription,
    };
}

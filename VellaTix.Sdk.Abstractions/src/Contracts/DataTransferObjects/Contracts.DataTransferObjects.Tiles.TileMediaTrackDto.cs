/*
 * Realm-embedded description of one media track, with its language, display name, original flag
 * and subtype, where the enum subtype is persisted as a nullable int.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

using Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Realms;

public partial class TileMediaTrackDto : EmbeddedObject
{
    public string Language { get; set; }

    public string LanguageDisplayName { get; set; }

    /// <summary>
    /// Excluded from Realm storage and serialized to JSON as the enum name; reads and writes go
    /// through the int-backed SubTypeValue.
    /// </summary>
    [Ignored]
    [JsonConverter(typeof(StringEnumConverter))]
    public MediaTrackSubtype? SubType
    {
        get => (MediaTrackSubtype?)this.SubTypeValue;
        set
        {
            // An unchanged value leaves storage alone and raises no notification.
            if (this.SubType == value) return;

            this.SubTypeValue = (int?)value;
            // SubType itself is ignored by Realm, so its change is announced here.
            this.RaisePropertyChanged(nameof(this.SubType));
        }
    }

    // https://github.com/realm/realm-dotnet/issues/1185
    private int? SubTypeValue { get; set; }

    public bool IsOriginal { get; set; }
}

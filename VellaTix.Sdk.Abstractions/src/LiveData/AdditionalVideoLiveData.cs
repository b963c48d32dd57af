/*
 * Holds one extra video's display and playback state as a Realm embedded object, and exposes the
 * play button type as an enum over a stored int. A change to either the enum or its int raises a
 * notification under the enum's name.
 */
using VellaTix.Sdk.Abstractions.Data;
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData;

public class AdditionalVideoLiveData : EmbeddedObject
{
    public int MediaContentMediaFileId { get; set; }

    public bool IsPlayButtonVisible { get; set; }

    public string Title { get; set; }

    [JsonIgnore, Ignored]
    public PlayButtonType PlayButtonType
    {
        get => (PlayButtonType)PlayButtonTypeRealmValue;
        set
        {
            // Equal values return early, so nothing is written and no notification is raised.
            if (PlayButtonType == value)
            {
                return;
            }

            PlayButtonTypeRealmValue = (int)value;
            OnPropertyChanged(nameof(PlayButtonType));
        }
    }

    private int PlayButtonTypeRealmValue { get; set; }

    public bool IsPlayVisible { get; set; }

    public bool IsWatched { get; set; }

    public string ImageUrl { get; set; }

    public string ImageDescription { get; set; }

    /// <summary>
    /// The PlayButtonType setter sets the int. A source value of 0 matches the new object's
    /// default, so it is skipped without harm.
    /// </summary>
    public AdditionalVideoLiveData DeepClone() => new()
    {
        MediaContentMediaFileId = MediaContentMediaFileId,
        IsPlayButtonVisible = IsPlayButtonVisible,
        Title = Title,
        PlayButtonType = PlayButtonType,
        IsPlayVisible = IsPlayVisible,
        IsWatched = IsWatched,
        ImageUrl = ImageUrl,
        ImageDescription = ImageDescription
    };

    protected override void OnPropertyChanged(string? propertyName)
    {
        if (propertyName == nameof(PlayButtonTypeRealmValue))
        {
            RaisePropertyChanged(nameof(PlayButtonType));
        }

        base.OnPropertyChanged(propertyName);
    }
}

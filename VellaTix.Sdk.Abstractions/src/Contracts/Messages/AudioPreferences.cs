namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The audio language the user prefers.
    /// </summary>
    public class AudioPreferences
    {
        public string DefaultLanguageCode { get; set; }
        public Dordenor.Video.Contracts.Messages.MediaTrackSubtype? DefaultSubType { get; set; }
    }
}

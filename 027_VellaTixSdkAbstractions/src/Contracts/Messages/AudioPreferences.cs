namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// The audio language the user prefers.
    /// </summary>
    public class AudioPreferences
    {
        public string DefaultLanguageCode { get; set; }
        public string DefaultSubType { get; set; }
    }
}

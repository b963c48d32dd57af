/*
 * Accessibility icon kinds; AvaDescription and Ssl are aliases of AudioDescription (0) and
 * SignLanguage (2).
 */
namespace VellaTix.Sdk.Abstractions.Data.AccessibilityIconsConfiguration
{
    public enum AccessibilityIcons
    {
        AudioDescription,
        Subtitles,
        SignLanguage,
        // The newer names.
        AvaDescription = AudioDescription,
        Ssl = SignLanguage
    }
}

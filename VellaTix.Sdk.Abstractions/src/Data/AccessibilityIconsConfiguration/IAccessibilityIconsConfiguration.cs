/*
 * Read-only icon settings: an on switch, font families for Android and iOS, and a map from each
 * icon kind to a character in that font.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data.AccessibilityIconsConfiguration
{
    public interface IAccessibilityIconsConfiguration
    {
        bool AreAccessibilityIconsEnabled { get; }
        string AndroidFontFamily { get; }
        string IosFontFamily { get; }
        Dictionary<AccessibilityIcons, char> AccessibilityIconsMap { get; }
    }
}

using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data.AccessibilityIconsConfiguration;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// Accessibility icons switched off: no icon font and no icons (AccessibilityIconsControl's
    /// configuration when the app sets none in its resources).
    /// </summary>
    public class NoAccessibilityIconsConfiguration : IAccessibilityIconsConfiguration
    {
        public bool AreAccessibilityIconsEnabled => false;

        public string AndroidFontFamily => null;

        public string IosFontFamily => null;

        public Dictionary<AccessibilityIcons, char> AccessibilityIconsMap { get; } = new Dictionary<AccessibilityIcons, char>();
    }
}

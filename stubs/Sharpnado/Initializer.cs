// Stand-in for Sharpnado.CollectionView (Initializer.Initialize). No Sharpnado control is used, so
// the call only records the logging switches.
namespace Sharpnado.CollectionView
{
    public static class Initializer
    {
        public static bool IsInternalLoggerEnabled { get; private set; }

        public static bool IsInternalDebugLoggerEnabled { get; private set; }

        public static void Initialize(bool enableInternalLogger = false, bool enableInternalDebugLogger = false)
        {
            IsInternalLoggerEnabled = enableInternalLogger;
            IsInternalDebugLoggerEnabled = enableInternalDebugLogger;
        }
    }
}

// Imported by the callers with no member used: the namespace only.
namespace Sharpnado.CollectionView.VirtualizedWrapLayoutTemplates
{
    internal static class NamespaceMarker
    {
    }
}

/*
 * Holds one global right-to-left flag. DirectionMultiplier returns -1 when the flag is set and 1
 * otherwise, so multiplying a horizontal offset by it mirrors the offset.
 */
namespace VellaTix.Sdk.Portable.Utils
{
    public static class LayoutFlowDirection
    {
        public static bool IsRTL { get; set; } = false;

        public static sbyte DirectionMultiplier => (sbyte)(IsRTL ? -1 : 1);
    }
}

/*
 * Three separate flags about ad markers; nothing here keeps them mutually exclusive.
 */
namespace VellaTix.Sdk.Portable.Models
{
    public class AdInformation
    {
        public bool IsAdStartingTypeMarker { get; set; }
        public bool IsAdEndingTypeMarker { get; set; }
        public bool IsInAdMarker { get; set; }
    }
}

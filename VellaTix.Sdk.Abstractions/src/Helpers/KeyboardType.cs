/*
 * Input keyboard kinds, plain or secure; Default is another name for Normal.
 */
namespace VellaTix.Sdk.Abstractions.Helpers
{
    public enum KeyboardType
    {
        Normal,
        NormalSecure,
        Numeric,
        NumericSecure,
        Default = Normal
    }
}

/*
 * Type of a cast metadata value: double 0, int 1, string 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum CastMetadataKind : int
    {
        Double = 0,
        Int = 1,
        String = 2
    }
}

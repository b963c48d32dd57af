/*
 * Names two kinds of prime time, Fixed and Now.
 */
namespace VellaTix.Sdk.Portable.Models
{
    public enum PrimeTimeType
    {
        /// <summary>
        /// The explicit values 0 and 1 keep the stored numbers stable even if the members are
        /// reordered.
        /// </summary>
        Fixed = 0,
        Now = 1,
    }
}

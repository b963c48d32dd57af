/*
 * Parental control switch with an optional age limit, which is null when not set.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public class ParentalControl
    {
        public bool IsParentalControlEnabled { get; set; }

        public int? AgeLimit { get; set; }
    }
}

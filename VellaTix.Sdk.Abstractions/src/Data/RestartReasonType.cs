/*
 * Reason for a restart; Standard is another name for Default, value 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum RestartReasonType
    {
        ChangingSpace,
        ChangingLanguage,
        Default,
        Standard = Default
    }
}

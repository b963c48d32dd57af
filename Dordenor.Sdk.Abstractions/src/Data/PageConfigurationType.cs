/*
 * Kinds of page configuration; Blocking is 0 and therefore the default.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public enum PageConfigurationType
    {
        Blocking,
        Continuable,
        Main,
        Popup
    }
}

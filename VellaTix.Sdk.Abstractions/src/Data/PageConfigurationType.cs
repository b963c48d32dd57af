/*
 * Kind of page configuration: blocking, continuable or main.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum PageConfigurationType
    {
        Blocking,
        Continuable,
        Main
    }
}

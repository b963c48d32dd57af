/*
 * Contract with one check, IsAnyNullOrEmpty, over an object and an option string.
 */
namespace VellaTix.Sdk.Portable.Services
{
    public interface IPropertiesHelper
    {
        bool IsAnyNullOrEmpty(object obj, string opt);
    }
}

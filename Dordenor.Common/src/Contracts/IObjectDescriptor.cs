/*
 * Lets an object supply a display name for itself as a string.
 */
namespace Dordenor.Common.Contracts
{
    public interface IObjectDescriptor
    {
        string ToDisplayName();
    }
}

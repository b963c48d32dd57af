/*
 * Content that can be asked to load its next portion on demand.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPaginationContent
    {
        void RequestIncrementalLoading();
    }
}

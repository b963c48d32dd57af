/*
 * Kind of page content, numbered from Page 1 to ImagesToStack 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PageContentType
    {
        Page = 1,
        Slot,
        ImagesToStack
    }
}

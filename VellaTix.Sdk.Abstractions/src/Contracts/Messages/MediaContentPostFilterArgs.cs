/*
 * Extends content post-filter arguments with a filter on person roles.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MediaContentPostFilterArgs : ContentPostFilterArgs
    {
        public string[] PersonRoles { set; get; }
    }
}

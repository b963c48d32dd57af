/*
 * Extends the content post-filter arguments with an array of person role strings.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class MediaContentPostFilterArgs : ContentPostFilterArgs
    {
        public string[] PersonRoles { get; set; }
    }
}

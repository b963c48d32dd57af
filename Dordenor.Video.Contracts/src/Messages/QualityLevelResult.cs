namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// A quality level of products and media files.
    /// </summary>
    public class QualityLevelResult
    {
    }
}

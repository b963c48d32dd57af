/*
 * Input for one harvester job: content and media file ids, a base name, source URLs and a duration
 * in seconds.
 */
namespace Dordenor.Video.Pvr.Messages;

public class HarvesterJobData
{
    public int ContentId { get; set; }
    public int MediaFileId { get; set; }
    public string MediaFileBaseName { get; set; }
    public string[] Urls { get; set; }
    public int DurationSeconds { get; set; }
}

namespace Dordenor.Video.Epg.Management
{
    using Dordenor.Video.Contracts.Management;

    /// <summary>
    /// Reprezentuje informacje o Programie TV/Stacji TV w systemie.
    /// </summary>
    public class ChannelManagementModel : MediaContentManagementModel
    {
    }
}

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// DRM data a cast receiver needs to play an item.
    /// </summary>
    public class CastDrmData
    {
        public string WidevineLicenseUrl { get; set; }
        public string WidevineCustomData { get; set; }
        public string MpegDashUrl { get; set; }
    }
}

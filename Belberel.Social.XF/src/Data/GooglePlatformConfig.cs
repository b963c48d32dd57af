namespace Belberel.Social.XF.Data
{
    /// <summary>
    /// Represents an Google social Platform configuration
    /// </summary>
    public class GooglePlatformConfig
    {
        /// <summary>
        /// Gets or sets the client identifier
        /// </summary>
        public string ClientId { get; set; }
    }
}

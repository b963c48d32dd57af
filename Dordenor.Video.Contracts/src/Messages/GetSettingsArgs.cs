namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for request platform settings
    /// </summary>
    public class GetSettingsArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Names of the settings to return.
        /// </summary>
        public string[] Settings { get; set; }
    }
}

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Whether an asset can be played, and why not.
    /// </summary>
    public class PermissionResponse
    {
        public bool CanPlay { get; set; }
        public bool IsPlayAvailable { get; set; }
        public bool HasPlayableStream { get; set; }
        public bool IsAllowedInPackage { get; set; }
        public bool IsAllowedInRegion { get; set; }
        public bool IsBlackouted { get; set; }
    }
}

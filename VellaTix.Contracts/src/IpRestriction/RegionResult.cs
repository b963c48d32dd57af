namespace Dordenor.IpRestriction.Contract.Messages
{
    /// <summary>
    /// A region of the IP restriction, by codename.
    /// </summary>
    public class RegionResult
    {
        public string Codename { get; set; }
    }
}

namespace Dordenor.Common
{
    /// <summary>
    /// This entity extends <see cref="EntityIdentifier"/> providing support for external ID.
    /// </summary>
    public class ExternalEntityIdentifier : EntityIdentifier
    {
        /// <summary>
        /// Gets or sets external primary key of any entity.
        /// </summary>
        public string ExternalId { get; set; }
    }
}

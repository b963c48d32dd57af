namespace Dordenor.Common
{
    using System.Linq;

    /// <summary>
    /// Encapsulates an entity identifier to enable the caller choosing the way he would like to identify
    /// the entity.
    /// <example>
    ///   You want to make if possible to identify an event via its ID or external ID from EventBrite.
    ///   This solution would allow the caller to decide whether it will use the "native" ID or the ExternalID.
    /// </example>
    /// </summary>
    public class EntityIdentifier
    {
        /// <summary>
        /// Gets or sets ID of column that represents entity ID.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets codename of column that represents entity codename.
        /// </summary>
        public string Codename { get; set; }
    }
}

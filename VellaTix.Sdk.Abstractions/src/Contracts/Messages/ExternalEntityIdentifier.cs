/*
 * Extends an entity identifier with an external id string.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ExternalEntityIdentifier : EntityIdentifier
    {
        public string ExternalId { get; set; }
    }
}

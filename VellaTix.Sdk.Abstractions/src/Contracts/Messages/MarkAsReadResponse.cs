/*
 * A mark-as-read reply adds no fields to ServiceResponse.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MarkAsReadResponse : ServiceResponse
    {
    }
}

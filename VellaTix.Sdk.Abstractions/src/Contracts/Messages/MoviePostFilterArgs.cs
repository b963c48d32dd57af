/*
 * Movie post-filter arguments add nothing to the media content post-filter arguments.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MoviePostFilterArgs: MediaContentPostFilterArgs
    {
    }
}

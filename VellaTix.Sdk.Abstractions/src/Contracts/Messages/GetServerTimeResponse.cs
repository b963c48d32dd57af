/*
 * Response carrying the server's current time together with its UTC offset.
 */
using System;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetServerTimeResponse : ServiceResponse
    {
        public DateTimeOffset ServerTime { get; set; }
    }
}

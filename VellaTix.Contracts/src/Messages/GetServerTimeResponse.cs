/*
 * Carries the server time as a DateTimeOffset, which keeps its UTC offset with it.
 */
using System;
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class GetServerTimeResponse : ServiceResponse
    {
        /// <summary>
        /// Czas serwera
        /// </summary>
        public DateTimeOffset ServerTime { get; set; }
    }
}

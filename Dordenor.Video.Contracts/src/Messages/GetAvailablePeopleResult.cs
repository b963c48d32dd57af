/*
 * Result carrying the available people as a sequence of PersonResult entries.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAvailablePeopleResult : ServiceResultBase
    {
        public IEnumerable<PersonResult> People { get; set; }
    }
}

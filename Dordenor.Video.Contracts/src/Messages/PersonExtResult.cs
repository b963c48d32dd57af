/*
 * Extends PersonResult with the person's categories and an optional movie count.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class PersonExtResult : PersonResult
    {
        public IEnumerable<CategoryResult> Categories { get; set; }

        public int? MoviesCount { get; set; }
    }
}

/*
 * Groups the people returned for one media content person role.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class PersonRoleResult
    {
        public MediaContentPersonRoleResult Role { get; set; }

        public List<PersonResult> People { get; set; }
    }
}

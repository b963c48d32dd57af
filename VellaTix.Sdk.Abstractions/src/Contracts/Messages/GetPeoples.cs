/*
 * Defines the request and result for listing people. GetPeopleArgs filters by role and person
 * codenames, an optional promo flag, platform, category type and flags, and carries sort,
 * direction and paging. GetPeopleResult returns the matching people with their pagination and
 * extends ServiceValidationResult rather than ServiceResultBase.
 */
using System.Collections.Generic;
using PersonExtResult = Dordenor.Video.Contracts.Messages.PersonExtResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPeopleArgs : IPlatformArgs
    {
        public string[] RoleCodenames { get; set; }
        public string[] PersonCodenames { get; set; }
        public bool? PromoPeople { get; set; }

        /// <summary>
        /// Defined sort order.
        /// </summary>
        public PeopleOrder Sort { get; set; }

        public bool? Desc { get; set; }
        public string PlatformCodename { get; set; }
        public PeopleFlags PeopleFlags { get; set; }
        public int Page { get; set; }
        /// <summary>
        /// Page and Limit are plain ints, so an unset request sends zero for both.
        /// </summary>
        public int Limit { get; set; }
        public string CategoryTypeCodename { get; set; }
        public bool FilterByPlatform { get; set; }
    }

    public class GetPeopleResult : ServiceValidationResult
    {
        public GetPeopleResult()
        {
            // Starts People as an empty list so a result built without data still enumerates
            // without a null check; a later assignment can still set it to null.
            People = new List<PersonExtResult>();
        }

        public IEnumerable<PersonExtResult> People { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}

using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting a list of people
    /// </summary>
    public class GetPeopleArgs : IPlatformArgs
    {
        /// <summary>
        /// People roles CodeNames to be included in results
        /// </summary>
        public string[] RoleCodenames { get; set; }

        /// <summary>
        /// People CodeNames to be included in results
        /// </summary>
        public string[] PersonCodenames { get; set; }

        /// <summary>
        /// People with value in attribute PromoPeople (true/false)
        /// </summary>
        public bool? PromoPeople { get; set; }

        /// <summary>
        /// Sorting type can be by name, popularity or created date
        /// </summary>
        public PeopleOrder Sort { get; set; }

        /// <summary>
        /// DESC sort ? available only if custom attribute is selected
        /// </summary>
        public bool? Desc { get; set; }

        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Flags selecting which additional person data is loaded.
        /// </summary>
        public PeopleFlags PeopleFlags { get; set; }

        /// <summary>
        /// Pagination page to fetch, valid only if pagination object is requested
        /// </summary>
        public int Page { get; set; }


        /// <summary>
        /// Page size, valid only is pagination object is requested
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Category type codename 
        /// </summary>
        public string CategoryTypeCodename { get; set; }

        /// <summary>
        /// A plain bool that defaults to false; when true, results are restricted by
        /// PlatformCodename.
        /// </summary>
        public bool FilterByPlatform { get; set; }
    }
}

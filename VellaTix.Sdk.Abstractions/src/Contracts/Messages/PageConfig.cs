/*
 * Maps each platform key to the list of page configuration items for that platform.
 */
using System.Collections.Generic;
using PageConfigItem = VellaTix.Contracts.Configurations.PageConfigItem;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class PageConfig
    {
        /// <summary>
        /// Configuration - Platform which has list of pages
        /// </summary>
        public Dictionary<string, PlatformPagesConfigItems> PlatformItems { get; set; }

        /// <summary>
        /// Creating the dictionary here means a new PageConfig never has a null PlatformItems.
        /// </summary>
        public PageConfig ()
        {
            PlatformItems = new Dictionary<string, PlatformPagesConfigItems>();
        }
    }

    /// <summary>
    /// A named list type that adds no members of its own.
    /// </summary>
    public class PlatformPagesConfigItems : List<PageConfigItem>
    {
    }
}

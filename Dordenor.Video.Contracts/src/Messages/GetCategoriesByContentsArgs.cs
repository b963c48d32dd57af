/*
 * Request for the categories of several contents given by codename, with a category type codename
 * and a platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoriesByContentsArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }

        public string CategoryTypeCodename { get; set; }

        public string[] ContentsCodenames { get; set; }
    }
}

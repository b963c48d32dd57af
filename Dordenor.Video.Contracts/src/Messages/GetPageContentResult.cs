/*
 * Service result that carries a single page content item on top of the shared result base.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPageContentResult : ServiceResultBase
    {
        /// <summary>
        /// Page content information
        /// </summary>
        public PageContentResult Content { get; set; }
    }
}

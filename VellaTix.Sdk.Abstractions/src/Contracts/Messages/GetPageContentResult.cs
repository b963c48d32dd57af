/*
 * Wraps a single page content record, typed through the aliased contract, in the shared service
 * result base.
 */
using PageContentResult = Dordenor.Video.Contracts.Messages.PageContentResult;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPageContentResult : ServiceResultBase
    {
        public PageContentResult Content { get; set; }
    }
}

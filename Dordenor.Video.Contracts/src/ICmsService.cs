/*
 * CMS page content access. GetContentsData batch-loads content versions by id, with ContentFlags
 * selecting optional parts and a language that defaults to null.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ICmsService
  {
    IEnumerable<PageContentResult> GetContentsData(IList<int> contentVersionsIds, ContentFlags contentFlags, string language = null);

    GetPageContentsResult GetContents(GetContentsArgs args);

    GetPageContentResult GetContent(GetContentArgs args);
  }
}

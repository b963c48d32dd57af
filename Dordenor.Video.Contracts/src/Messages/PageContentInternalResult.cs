/*
 * Carries page content version data: content and version ids, activity and publication flags,
 * version and publish dates, type, lead, title and ordering values. Unlike PageContentResult, its
 * Title and Lead are plain properties with no translation.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class PageContentInternalResult
    {
        public int ContentId { get; set; }
        public int VersionId { get; set; }
        public bool IsActivePageContent { get; set; }
        public bool IsPublishedPageContentVersion { get; set; }
        public DateTimeOffset VersionDate { get; set; }
        public DateTimeOffset? PublishDate { get; set; }
        public PageContentType PageContentType { get; set; }
        public string Lead { get; set; }
        public string Title { get; set; }
        public IEnumerable<string> OrderAttributeValue { get; set; }
        public int OrderNumber { get; set; }
    }
}

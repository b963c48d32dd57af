using System;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Paging state of a list: the page size, the pages loaded so far and the page count the server last reported. Pages count from 1.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PaginationModel : EmbeddedObject
    {
        public PaginationModel()
        {
        }

        public PaginationModel(int limit)
        {
            Limit = limit;
        }

        public PaginationModel(PaginationModel source)
        {
            Limit = source.Limit;
            CurrentPage = source.CurrentPage;
            TotalPages = source.TotalPages;
        }

        public int Limit { get; set; }

        /// <summary>The last page loaded; 0 before the first one.</summary>
        public int CurrentPage { get; set; }

        /// <summary>Assumed to be one until the server reports the real count.</summary>
        public int TotalPages { get; set; } = 1;

        public int NextPage => CurrentPage + 1;

        /// <summary>Records that the next page arrived with the given paging information.</summary>
        public void Update(PaginationResult pagination)
        {
            if (pagination == null)
                return;
            TotalPages = pagination.TotalPages;
            CurrentPage = Math.Min(NextPage, TotalPages);
        }
    }
}

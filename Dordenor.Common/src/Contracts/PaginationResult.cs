namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// Paging information of a list response.
    /// </summary>
    public class PaginationResult
    {
        public int TotalItems { get; set; }

        public int TotalPages { get; set; }
    }
}

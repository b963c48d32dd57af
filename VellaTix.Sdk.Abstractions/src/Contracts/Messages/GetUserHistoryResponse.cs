/*
 * Response with one page of a user's history and its paging data. Each entry holds a date plus the
 * original and processed query text.
 */
using System;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserHistoryResponse : ServiceResponse
    {
        /// <summary>
        /// The history list starts empty, so a new instance never has a null History.
        /// </summary>
        public GetUserHistoryResponse()
        {
            History = new List<UserHistoryResponse>();
        }

        public PaginationResult Pagination { get; set; }
        public List<UserHistoryResponse> History { get; set; }
    }

    public class UserHistoryResponse
    {
        public DateTimeOffset Date { get; set; }
        public string OriginalQuery { get; set; }
        public string ProcessedQuery { get; set; }
    }
}

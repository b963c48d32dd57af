/*
 * Request for a user's products. Unlike most user requests here, it implements only IPlatformArgs
 * and takes the token as TokenValue. Null From and TransactionId leave those filters unset, and
 * the flag and product type fields carry further filters.
 */
using System;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserProductsArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }
        public string PlatformCodename { get; set; }
        public bool IncludeNotActiveTransactions { get; set; }
        public DateTimeOffset? From { get; set; }
        public MovieFlags MovieFlags { get; set; }
        public ProductFlags ProductFlags { get; set; }
        public ProductType[] ProductTypes { get; set; }
        public bool ExcludeHiddenTransactions { get; set; }
        public int? TransactionId { get; set; }
    }
}

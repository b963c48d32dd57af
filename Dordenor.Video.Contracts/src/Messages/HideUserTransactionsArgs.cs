using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for hiding user transactions
    /// </summary>
    public class HideUserTransactionsArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request.
        /// </summary>
        public string TokenValue { get; set; }

        /// <summary>
        /// User transaction IDs, this filed must not be null
        /// </summary>
        public List<int> TransactionIds { get; set; }
}
}

/*
 * Names the user by token when asking for that user's invoice data.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetInvoiceDataForUserArgs : IUserArgs
    {
        public string Token { get; set; }
    }
}

/*
 * Reply to an invoice creation, carrying the invoice identifier and a message.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class CreateInvoiceResponse : ServiceResponse
    {
        public string InvoiceId { get; set; }
        public string Message { get; set; }
    }
}

/*
 * Plugin contract for reading a user's invoice data from a token result and creating an invoice
 * per transaction and user.
 */
using VellaTix.Contracts.Messages;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Contracts
{
    public interface IInvoiceDataPluginService
    {
        GetInvoiceDataForUserResponse GetInvoiceDataForUser(UserTokenResult userTokenResult);
        CreateInvoiceResponse CreateInvoice(int transactionId, int userId);
    }
}

/*
 * Purchase and rights operations: product lookups, checks of movie and content rights, and buying
 * by SMS, online or externally. It also covers confirming, updating, cancelling and checking the
 * status of payments, plus pending-transaction queries for external payments. Nearly every
 * operation takes its own args type; GetProductsData instead takes product ids, ProductFlags and a
 * platform codename.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ITransactionService
  {
    GetProductResult GetProduct(GetProductArgs args);

    GetProductsResult GetProducts(GetProductsArgs args);

    GetProductsForMovieResult GetProductsForMovie(GetProductsForMovieArgs args);

    GetUserProductsResult GetUserProducts(GetUserProductsArgs args);

    CheckMovieRightResult CheckMovieRight(CheckMovieRightArgs args);

    /// <summary>
    /// The only operation here that returns the bare ServiceResultBase rather than a dedicated
    /// result type.
    /// </summary>
    ServiceResultBase AcquireMovieRight(AcquireMovieRightArgs args);

    GetSmsInfoResult GetSmsInfo(GetSmsInfoArgs args);

    BuyResult BuySms(BuySmsArgs args);

    BuyOnlineResult BuyOnline(BuyOnlineArgs args);

    BuyExternalResult BuyExternal(BuyExternalArgs args);

    AddFreeTransactionResponse AddFreeTransaction(AddFreeTransactionArgs args);

    UpdateTransactionResult UpdateTransaction(UpdateTransactionArgs args);

    BuyConfirmResult ConfirmPayment(BuyConfirmArgs args);

    GetUserRightsResponse GetUserRights(GetUserRightsArgs args);

    GetUserExtendedRightsResponse GetUserExtendedRights(GetUserExtendedRightsArgs args);

    IEnumerable<ProductResult> GetProductsData(List<int> productsIds, ProductFlags productFlags, string platformCodename);

    /// <summary>
    /// Adds an explicit language argument to the overload above, which takes none.
    /// </summary>
    IEnumerable<ProductResult> GetProductsData(List<int> productsIds, ProductFlags productFlags, string platformCodename, string language);

    HideUserTransactionsResponse HideUserTransactions(HideUserTransactionsArgs args);

    CancelPaymentOrderResponse CancelPaymentOrder(CancelPaymentOrderArgs args);

    CheckTransactionStatusResponse CheckTransactionStatus(CheckTransactionStatusArgs args);

    CheckContentRightsResponse CheckContentRights(CheckContentRightsArgs args);

    GetRecentPendingTransactionsResponse GetRecentPendingTransactions(GetRecentPendingTransactionsArgs args);

    UpdateTransactionStatusByExternalPaymentResult UpdateTransactionStatusByAnExternalPayment(UpdateTransactionStatusByExternalPaymentArgs updateTransactionStatusByExternalPaymentArgs);

    /// <summary>
    /// Returns GetPendingTransactionsResponse, a type separate from the
    /// GetRecentPendingTransactionsResponse above.
    /// </summary>
    GetPendingTransactionsResponse GetPendingTransactionsForExternalPayments(GetPendingTransactionsForExternalPaymentsArgs pendingTransactionsForExternalPaymentsArgs);
  }
}

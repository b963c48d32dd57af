/*
 * Transaction-related API calls: user rights and user products, product lists, payment order
 * cancellation, content rights checks, external purchase, transaction verification and transaction
 * status checks. Each call takes one args object and returns its response inside
 * ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading;
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IBelberelTransactionApiService
    {
        Task<ApiResponseWrapper<GetUserRightsResponse>> GetUserRightsAsync(GetUserRightsArgs args);

        Task<ApiResponseWrapper<GetUserProductsResult>> GetUserProductsAsync(GetUserProductsArgs args);

        Task<ApiResponseWrapper<GetProductsV2Result>> GetProductsAsync(GetProductsV2Args args);

        Task<ApiResponseWrapper<CancelPaymentOrderResponse>> CancelPaymentOrderAsync(CancelPaymentOrderArgs args);

        Task<ApiResponseWrapper<CheckContentRightsResponse>> CheckContentRightsAsync(CheckContentRightsArgs args);

        Task<ApiResponseWrapper<BuyExternalResult>> BuyExternalAsync(BuyExternalArgs args);

        Task<ApiResponseWrapper<VerifyTransactionResponse>> VerifyTransactionAsync(VerifyTransactionArgs args);

        /// <summary>
        /// Only this call takes a CancellationToken, which defaults to none, so a caller can
        /// abandon a status check.
        /// </summary>
        Task<ApiResponseWrapper<CheckTransactionStatusResponse>> CheckTransactionStatusAsync(
            CheckTransactionStatusArgs args, CancellationToken cancellationToken = default);
    }
}

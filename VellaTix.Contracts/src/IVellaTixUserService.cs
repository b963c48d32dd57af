using VellaTix.Contracts.Messages;

namespace VellaTix.Contracts
{
    /// <summary>
    /// Service for all user actions in Dordenor Go.
    /// </summary>
    public interface IVellaTixUserService
    {
        /// <summary>
        /// Get user profile.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response contains user profile.</returns>
        GetProfileResponse GetProfile(GetProfileArgs args);

        /// <summary>
        /// Get user profile.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response contains user profile.</returns>
        TResult GetProfile<TResult>(GetProfileArgs args)
            where TResult : GetProfileResponse, new();

        /// <summary>
        /// Get user invoice data
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with user invoice data</returns>
        GetInvoiceDataForUserResponse GetInvoiceDataForUser(GetInvoiceDataForUserArgs args);

        /// <summary>
        /// Get user transactions history for all subscriptions
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response with list of transactions</returns>
        GetTransactionHistoryResponse GetTransactionHistory(GetTransactionHistoryArgs args);

        /// <summary>
        /// Revoke all users sessions.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response</returns>
        RevokeUserSessionsResponse RevokeUserSessions(RevokeUserSessionsArgs args);

        /// <summary>
        /// Set user data.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Response</returns>
        SetUserDataResponse SetUserData(SetUserDataArgs args);
    }
}

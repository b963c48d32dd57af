/*
 * Holds numeric error codes and matching snake_case message keys for reporting failures, so a
 * failure can be matched by number or by key. Codes sit in the 9000s for account and login errors
 * and the 9500s for product and payment errors, with one in the 70000s. Most keys pair with a code
 * by name. VideoServiceResponseExtensions passes several of these pairs to ServiceError<T>.Create,
 * and its nested ErrorCodes class repeats some of the same numbers.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class VideoServiceConstants
    {
        public const int CodeUserIsLockedOut = 9000;
        public const int CodeUserIsNonActive = 9001;
        public const int CodeUserNotFoundOrTokenExpired = 9002;
        public const int CodeTokenIsNotValid = 9003;
        public const int CodeUserIsNotLocal = 9004;
        public const int CodeOldPasswordIsIncorrect = 9005;
        public const int CodeLoginFailureBadLoginOrPassword = 9006;
        public const int CodeUnknownMediaFormatUrlForProtectionToken = 9007;
        /// <summary>
        /// The numbering skips 9008 and 9009.
        /// </summary>
        public const int CodeExternalAuthenticationDenied = 9010;
        public const int CodeAccountNotCreatedForExternalAuthentication = 9011;
        public const int CodeAccountIsBlocked = 9012;
        public const int CodeExternalAccountExists = 9013;
        public const int CodeUserEmailAlreadyExist = 9014;
        public const int CodeLocalPasswordAlreadySet = 9015;
        public const int CodeConfirmedEmailIsRequired = 9016;
        public const int CodeAccountAlreadyConnected = 9017;
        public const int CodeUserEmailRegisteredWithOtherAuthMethod = 9018;
        public const int CodeExternalAccountNotConfirmed = 9019;

        public const int CodeProductNotAvailable = 9500;
        public const int CodePaymentNotAccepted = 9501;
        public const int CodePaymentInvalidAmount = 9502;
        public const int CodeMovieNotAvailableInThisOption = 9503;
        public const int CodeMovieRightCannotBeGranted = 9504;

        public const int CodePaymentNotAvailable = 9505;

        /// <summary>
        /// 9025 lies in the 9000s range although it is grouped with the purchase codes; ErrorCodes
        /// uses 9020-9024 and 9026-9029 around it, so a new code in either class has to be checked
        /// against both to avoid giving two errors one number.
        /// </summary>
        public const int CodePromoCodeIsInvalid = 9025;
        /// <summary>
        /// ErrorCodes holds 9506, 9507 and 9510-9512, so together the two classes fill 9500-9513
        /// without overlap.
        /// </summary>
        public const int CodeWrongPaymentMethodForRenewableProduct = 9508;
        public const int CodeTryAndBuyPromotionNotAvailable = 9509;

        public const int CodeExpectedAmountDifferentFromActual = 9513;

        /// <summary>
        /// Lies outside both numeric ranges; its key is MovieCodenameRequiredWhenBuyingTvod at the
        /// end, whose name lacks the Msg suffix.
        /// </summary>
        public const int CodeMovieCodenameRequiredWhenBuyingTvod = 70000;

        /// <summary>
        /// Changing a key's value changes every response built from that constant, so code
        /// elsewhere should match on the constant, not on a copy of the text.
        /// </summary>
        public const string LoginFailureBadLoginOrPasswordMsg = "login_failure_bad_login_or_password";
        public const string UserIsLockedOutMsg = "user_is_locked_out";
        public const string UserIsNonActiveMsg = "user_is_non_active";
        public const string UserNotFoundOrTokenExpiredMsg = "user_not_found_or_token_expired";
        public const string TokenIsNotValidMsg = "token_is_not_valid";
        public const string UserIsNotLocalMsg = "user_is_not_local";
        public const string OldPasswordIsIncorrectMsg = "old_password_is_incorrect";
        public const string LocalPasswordAlreadySetMsg = "local_password_already_set";
        public const string ConfirmedEmailIsRequiredMsg = "confirmed_email_is_required";
        public const string AccountAlreadyConnectedMsg = "account_already_connected";

        /// <summary>
        /// This key and ValidationFallbackSearchEngineWorks have no paired numeric code in this
        /// class; their Validation prefix sets them apart from the code-paired Msg keys.
        /// </summary>
        public const string ValidationLoginAlreadyExistMsg = "login_already_exist";
        public const string UserEmailAlreadyExistMsg = "user_email_already_exist";
        public const string UserEmailRegisteredWithOtherAuthMethodMsg = "user_email_registered_with_other_auth_method";
        public const string ProductNotAvailableMsg = "product_not_available";
        public const string PaymentNotAcceptedMsg = "payment_not_accepted";
        public const string PaymentInvalidAmountMsg = "payment_invalid_amount";
        public const string MovieNotAvailableInThisOptionMsg = "movie_not_available_in_this_option";
        public const string MovieRightCannotBeGrantedMsg = "movie_right_cannot_be_granted";
        public const string PaymentNotAvailableMsg = "payment_not_available";
        public const string ValidationFallbackSearchEngineWorks = "fallback_search_engine_works";
        public const string UnknownMediaFormatUrlForProtectionTokenMsg = "unknown_media_format_url_for_protection_token";

        public const string ExternalAuthenticationDeniedMsg = "external_authentication_denied";
        public const string ExternalAccountNotConfirmedMsg = "external_account_not_confirmed";
        public const string AccountNotCreatedForExternalAuthenticationMsg = "account_not_created_for_external_authentication";
        public const string AccountIsBlockedMsg = "account_is_blocked";
        public const string ExternalAccountExistsMsg = "external_account_exists";

        /// <summary>
        /// Not paired with any error code, unlike its neighbours.
        /// </summary>
        public const string AgeRatingKey = "age_rating";

        public const string ExpectedAmountDifferentFromActualMsg = "expected_amount_different_from_actual";

        #region Tryandbuymsgs

        public const string PromoCodeIsInvalidMsg = "promo_code_is_invalid";
        public const string WrongPaymentMethodForRenewableProductMsg = "wrong_payment_method_for_renewable_product";
        public const string TryAndBuyPromotionNotAvailableMsg = "tryandbuy_promotion_not_available";

        #endregion

        public const string MovieCodenameRequiredWhenBuyingTvod = "movie_codename_required_when_buying_tvod";
    }
}

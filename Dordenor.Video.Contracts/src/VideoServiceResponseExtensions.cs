/*
 * Adds one-line error constructors to ServiceError<T>, so a service method can return a response
 * of its own type carrying a specific error. Each helper passes false, a numeric code and a
 * snake_case key to ServiceError<T>.Create together with the caller's optional message, and
 * returns what Create returns. Codes come from VideoServiceConstants, from ErrorCodes, or from
 * literals equal to ErrorCodes entries. ErrorCodes also re-exports some VideoServiceConstants
 * values under shorter names.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
    public static class VideoServiceResponseExtensions
    {
        /// <summary>
        /// Mixes aliases of VideoServiceConstants with codes defined only here. Across both
        /// classes, no number names two different errors.
        /// </summary>
        public static class ErrorCodes
        {
            /// <summary>
            /// Aliases: as const references, they follow VideoServiceConstants automatically.
            /// </summary>
            public const int UserIsNonActive = VideoServiceConstants.CodeUserIsNonActive;
            public const int TokenIsNotValid = VideoServiceConstants.CodeTokenIsNotValid;
            public const int LoginFailureBadLoginOrPassword = VideoServiceConstants.CodeLoginFailureBadLoginOrPassword;
            public const int ExternalAuthenticationDenied = VideoServiceConstants.CodeExternalAuthenticationDenied;

            /// <summary>
            /// Codes from here on are defined only in this class. Several helpers repeat them as
            /// literals, so changing one here does not change those helpers.
            /// </summary>
            public const int InvalidPlatform = 9023;
            public const int NoSuchMovie = 9024;

            public const int ContentAlreadyRated = 9020;
            public const int ContentNotBeenRated = 9021;

            public const int IncorrectUserForPaymentOrder = 9022;
            public const int ProductNotAvailable = VideoServiceConstants.CodeProductNotAvailable;
            public const int MovieRightCannotBeGranted = VideoServiceConstants.CodeMovieRightCannotBeGranted;

            /// <summary>
            /// These fill the 95xx gaps that VideoServiceConstants leaves: 9506, 9507 and
            /// 9510–9512.
            /// </summary>
            public const int MediaContentIsBlackouted = 9506;
            public const int TokenIsExpired = 9507;
            public const int TokenTypeMismatch = 9026;
            public const int IpIsNotValid = 9027;
            public const int PasswordDoesNotMeetPolicy = 9028;
            public const int LoginAlreadyUsed = 9510;
            public const int InvalidLogin = 9511;

            public const int MediaContentNotEnabled = 9512;
            public const int AnotherUseCardForTryAndBuy = 9029;
            /// <summary>
            /// Google in-app payment codes occupy 9530–9534.
            /// </summary>
            public const int GoogleInAppPaymentRequiredOrderId = 9530;
            public const int GoogleInAppPaymentRequiredPurchaseToken = 9531;
            public const int GoogleInAppPaymentRequiredProductId = 9532;
            public const int ProductDontContainsGoogleProductId = 9533;
            public const int ExternalPaymentTransactionWithSameIdAlreadyExists = 9534;
        }

        /// <summary>
        /// Account-state errors use the code and key pair from VideoServiceConstants, so both stay
        /// in step with that class.
        /// </summary>
        public static T UserIsNonActive<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeUserIsNonActive,
                VideoServiceConstants.UserIsNonActiveMsg, message);

        public static T LoginFailureBadLoginOrPassword<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeLoginFailureBadLoginOrPassword,
                VideoServiceConstants.LoginFailureBadLoginOrPasswordMsg, message);

        /// <summary>
        /// Unlike the other helpers, message has no default, so every call must pass one, even if
        /// it is null.
        /// </summary>
        public static T ExternalAuthenticationDenied<T>(this ServiceError<T> @this,
           string message) where T : ServiceResponse =>
           ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeExternalAuthenticationDenied,
               VideoServiceConstants.ExternalAuthenticationDeniedMsg, message);
        /// <summary>
        /// Helpers backed by ErrorCodes pass inline key literals rather than VideoServiceConstants
        /// keys.
        /// </summary>
        public static T InvalidPlatform<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.InvalidPlatform, "invalid_platform", message);

        public static T NoSuchMovie<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.NoSuchMovie, "no_such_movie", message);

        /// <summary>
        /// TokenIsNotValid (9003) and TokenIsExpired (9507) use distinct codes and keys.
        /// </summary>
        public static T TokenIsNotValid<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeTokenIsNotValid,
                VideoServiceConstants.TokenIsNotValidMsg, message);

        /// <summary>
        /// Sends code 9504 with the key content_right_cannot_be_granted.
        /// </summary>
        public static T CodeMovieRightCannotBeGranted<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeMovieRightCannotBeGranted,
                "content_right_cannot_be_granted", message);

        /// <summary>
        /// The literal 9506 equals ErrorCodes.MediaContentIsBlackouted. The literals in the next
        /// three helpers and in the two Google product-id helpers likewise equal their ErrorCodes
        /// entries.
        /// </summary>
        public static T MediaContentIsBlackouted<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9506, "mediacontent_is_blackouted", message);

        public static T TokenIsExpired<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9507, "token_is_expired", message);

        public static T TokenTypeMismatch<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9026, "token_type_mismatch", message);

        public static T IpIsNotValid<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9027, "ip_is_not_valid", message);

        /// <summary>
        /// Constrained to RateContentResult, so it applies only to rating replies;
        /// ContentNotBeenRated below is likewise limited to ContentUserRatingResult.
        /// </summary>
        public static T ContentAlreadyRated<T>(this ServiceError<T> @this,
            string message = null) where T : RateContentResult =>
            ServiceError<T>.Create(@this, false, ErrorCodes.ContentAlreadyRated, "content_already_rated", message);

        public static T ContentNotBeenRated<T>(this ServiceError<T> @this,
            string message = null) where T : ContentUserRatingResult =>
            ServiceError<T>.Create(@this, false, ErrorCodes.ContentNotBeenRated, "content_not_been_rated", message);

        /// <summary>
        /// The literal key product_not_available equals
        /// VideoServiceConstants.ProductNotAvailableMsg.
        /// </summary>
        public static T ProductNotAvailable<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, VideoServiceConstants.CodeProductNotAvailable, "product_not_available", message);

        public static T MediaContentNotEnabled<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.MediaContentNotEnabled, "media_content_not_enabled", message);

        /// <summary>
        /// Code 9022 comes from ErrorCodes; its key exists only as this literal.
        /// </summary>
        public static T IncorrectUserForPaymentOrder<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.IncorrectUserForPaymentOrder, "incorrect_user_for_payment_order", message);

        public static T PasswordDoesNotMeetPolicy<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.PasswordDoesNotMeetPolicy, "password_does_not_meet_policy", message);

        /// <summary>
        /// InvalidLogin (9511) and LoginAlreadyUsed (9510) take numbers from the 95xx range even
        /// though they concern logins.
        /// </summary>
        public static T InvalidLogin<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.InvalidLogin, "invalid_login", message);

        public static T LoginAlreadyUsed<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.LoginAlreadyUsed, "login_already_used", message);

        public static T AnotherUseCardForTryAndBuy<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.AnotherUseCardForTryAndBuy, "another_use_card_for_try_and_buy", message);

        /// <summary>
        /// This helper and the next two report a missing Google in-app payment parameter: product
        /// id, order id or purchase token.
        /// </summary>
        public static T GoogleInAppPaymentRequiredProductId<T>(this ServiceError<T> @this,
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9532, "google_in_app_payment_required_product_id_parameter", message);

        public static T GoogleInAppPaymentRequiredOrderId<T>(this ServiceError<T> @this, 
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.GoogleInAppPaymentRequiredOrderId, "google_in_app_payment_required_order_id_parameter", message);

        public static T GoogleInAppPaymentRequiredPurchaseToken<T>(this ServiceError<T> @this, 
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, ErrorCodes.GoogleInAppPaymentRequiredPurchaseToken, "google_in_app_payment_required_purchase_token_parameter", message);

        public static T ProductDontContainsGoogleProductId<T>(this ServiceError<T> @this, 
            string message = null) where T : ServiceResponse =>
            ServiceError<T>.Create(@this, false, 9533, "product_dont_contains_google_product_id", message);
    }
}

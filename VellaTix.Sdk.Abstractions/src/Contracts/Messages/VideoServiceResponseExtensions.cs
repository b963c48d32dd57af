/*
 * Builds typed failure responses: each extension on ServiceError<T> passes false, a numeric code,
 * a snake_case key and the caller's message to ServiceError<T>.Create<T> and returns the T it
 * gives back. Codes come either from VideoServiceConstants or from the nested ErrorCodes, and keys
 * either from VideoServiceConstants or from literals written in each method. Each error's code and
 * key are therefore fixed in one method. Most methods accept any ServiceResponse; two are limited
 * to the rating result types aliased here.
 */
using ContentUserRatingResult = Dordenor.Video.Contracts.Messages.ContentUserRatingResult;
using RateContentResult = Dordenor.Video.Contracts.Messages.RateContentResult;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public static class VideoServiceResponseExtensions
    {
        /// <summary>
        /// Several values repeat VideoServiceConstants (9001, 9003, 9006, 9010, 9500, 9504), so
        /// changing one without the other makes the two classes disagree about the same error.
        /// </summary>
        public static class ErrorCodes
        {
            public const int UserIsNonActive = 9001;
            public const int TokenIsNotValid = 9003;
            public const int LoginFailureBadLoginOrPassword = 9006;
            public const int ExternalAuthenticationDenied = 9010;
            /// <summary>
            /// 9020-9024 fill the gap below the 9025 promo-code value held in
            /// VideoServiceConstants.
            /// </summary>
            public const int InvalidPlatform = 9023;
            public const int NoSuchMovie = 9024;
            public const int ContentAlreadyRated = 9020;
            public const int ContentNotBeenRated = 9021;
            public const int IncorrectUserForPaymentOrder = 9022;

            public const int ProductNotAvailable = 9500;
            public const int MovieRightCannotBeGranted = 9504;
            /// <summary>
            /// 9506 and 9507 sit between 9505 and 9508 in VideoServiceConstants; reusing them there
            /// would give two errors one number.
            /// </summary>
            public const int MediaContentIsBlackouted = 9506;
            public const int TokenIsExpired = 9507;
            public const int TokenTypeMismatch = 9026;
            public const int IpIsNotValid = 9027;
            public const int PasswordDoesNotMeetPolicy = 9028;

            public const int LoginAlreadyUsed = 9510;
            public const int InvalidLogin = 9511;
            public const int MediaContentNotEnabled = 9512;

            #region Tryandbuy

            public const int AnotherUseCardForTryAndBuy = 9029;

            #endregion

            #region Google in app payment Errors

            /// <summary>
            /// 9530-9533 back the four Google in-app payment methods at the end of this class.
            /// </summary>
            public const int GoogleInAppPaymentRequiredOrderId = 9530;
            public const int GoogleInAppPaymentRequiredPurchaseToken = 9531;
            public const int GoogleInAppPaymentRequiredProductId = 9532;
            public const int ProductDontContainsGoogleProductId = 9533;
            public const int ExternalPaymentTransactionWithSameIdAlreadyExists = 9534;

            #endregion
        }

        /// <summary>
        /// Message defaults to null, so callers may pass only the error; both code 9001 and its key
        /// come from VideoServiceConstants.
        /// </summary>
        public static T UserIsNonActive<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                VideoServiceConstants.CodeUserIsNonActive,
                VideoServiceConstants.UserIsNonActiveMsg, message);
        }


        public static T LoginFailureBadLoginOrPassword<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                VideoServiceConstants.CodeLoginFailureBadLoginOrPassword,
                VideoServiceConstants.LoginFailureBadLoginOrPasswordMsg, message);
        }

        /// <summary>
        /// Unlike its neighbours, message has no default, so every call must pass one, even if it
        /// is null.
        /// </summary>
        public static T ExternalAuthenticationDenied<T>(this ServiceError<T> @this, string message)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                VideoServiceConstants.CodeExternalAuthenticationDenied,
                VideoServiceConstants.ExternalAuthenticationDeniedMsg, message);
        }

        /// <summary>
        /// Code 9023 has no key constant; the literal invalid_platform is the only place this key
        /// is written.
        /// </summary>
        public static T InvalidPlatform<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.InvalidPlatform, "invalid_platform", message);
        }


        public static T NoSuchMovie<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.NoSuchMovie,
                "no_such_movie", message);
        }


        public static T TokenIsNotValid<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                VideoServiceConstants.CodeTokenIsNotValid,
                VideoServiceConstants.TokenIsNotValidMsg, message);
        }


        /// <summary>
        /// Uses code 9504 from VideoServiceConstants but the literal key
        /// content_right_cannot_be_granted rather than MovieRightCannotBeGrantedMsg, so the key
        /// differs from the one paired with that code there.
        /// </summary>
        public static T CodeMovieRightCannotBeGranted<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                VideoServiceConstants.CodeMovieRightCannotBeGranted,
                "content_right_cannot_be_granted", message);
        }

        /// <summary>
        /// Code 9506 and the key mediacontent_is_blackouted are defined only here.
        /// </summary>
        public static T MediaContentIsBlackouted<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.MediaContentIsBlackouted,
                "mediacontent_is_blackouted", message);
        }

        /// <summary>
        /// Code 9507 is distinct from TokenIsNotValid's 9003, so a caller can tell an expired token
        /// from an invalid one.
        /// </summary>
        public static T TokenIsExpired<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.TokenIsExpired,
                "token_is_expired", message);
        }


        public static T TokenTypeMismatch<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.TokenTypeMismatch,
                "token_type_mismatch", message);
        }

        public static T IpIsNotValid<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.IpIsNotValid,
                "ip_is_not_valid", message);
        }

        /// <summary>
        /// T must derive from RateContentResult, so this failure, code 9020, can only be built as a
        /// rating result.
        /// </summary>
        public static T ContentAlreadyRated<T>(this ServiceError<T> @this, string message = null)
            where T : RateContentResult
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.ContentAlreadyRated,
                "content_already_rated", message);
        }

        /// <summary>
        /// T must derive from ContentUserRatingResult; this builds code 9021.
        /// </summary>
        public static T ContentNotBeenRated<T>(this ServiceError<T> @this, string message = null)
            where T : ContentUserRatingResult
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.ContentNotBeenRated,
                "content_not_been_rated", message);
        }

        /// <summary>
        /// Reads 9500 from ErrorCodes but the key from VideoServiceConstants; both classes hold
        /// 9500 for this error, so the pair stays consistent only while they agree.
        /// </summary>
        public static T ProductNotAvailable<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.ProductNotAvailable,
                   VideoServiceConstants.ProductNotAvailableMsg, message);
        }

        public static T MediaContentNotEnabled<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false, ErrorCodes.MediaContentNotEnabled,
                   "media_content_not_enabled", message);
        }

        /// <summary>
        /// createError method, but this error is used when corresponding user is not linked with payment order, for example during card charge
        /// </summary>
        public static T IncorrectUserForPaymentOrder<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.IncorrectUserForPaymentOrder,
                "incorrect_user_for_payment_order", message);
        }

        public static T PasswordDoesNotMeetPolicy<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.PasswordDoesNotMeetPolicy,
                "password_does_not_meet_policy", message);
        }

        public static T InvalidLogin<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.InvalidLogin,
                "invalid_login", message);
        }

        /// <summary>
        /// Builds code 9510 with key login_already_used, a different string from
        /// VideoServiceConstants.ValidationLoginAlreadyExistMsg.
        /// </summary>
        public static T LoginAlreadyUsed<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.LoginAlreadyUsed,
                "login_already_used", message);
        }

        #region Trynandbuy

        /// <summary>
        /// Code 9029 with a literal key; grouped with the try-and-buy errors.
        /// </summary>
        public static T AnotherUseCardForTryAndBuy<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.AnotherUseCardForTryAndBuy,
                "another_use_card_for_try_and_buy", message);
        }

        #endregion

        #region Google Errors

        /// <summary>
        /// Each Google builder pairs one ErrorCodes value with a literal key; e.g. a missing
        /// product id yields code 9532 and key google_in_app_payment_required_product_id_parameter.
        /// </summary>
        public static T GoogleInAppPaymentRequiredProductId<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.GoogleInAppPaymentRequiredProductId,
                "google_in_app_payment_required_product_id_parameter", message);
        }

        public static T GoogleInAppPaymentRequiredOrderId<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.GoogleInAppPaymentRequiredOrderId,
                "google_in_app_payment_required_order_id_parameter", message);
        }

        public static T GoogleInAppPaymentRequiredPurchaseToken<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.GoogleInAppPaymentRequiredPurchaseToken,
                "google_in_app_payment_required_purchase_token_parameter", message);
        }

        /// <summary>
        /// Builds code 9533; unlike the three methods above, its key has no _parameter suffix.
        /// </summary>
        public static T ProductDontContainsGoogleProductId<T>(this ServiceError<T> @this, string message = null)
            where T : ServiceResponse
        {
            return ServiceError<T>.Create<T>(@this, false,
                ErrorCodes.ProductDontContainsGoogleProductId,
                "product_dont_contains_google_product_id", message);
        }

        #endregion
    }
}

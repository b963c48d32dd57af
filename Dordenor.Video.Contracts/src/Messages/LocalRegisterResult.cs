using System;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Registration result; the user may exist even when no token is returned.
    /// </summary>
    public class LocalRegisterResult : ServiceValidationResult
    {
        /// <summary>
        /// This is set to true, if activation is pending. Anyway the user has been created regardless of this flag
        /// </summary>
        public bool ActivationRequired { get; set; }

        public PasswordPolicyConfig PolicyConfig { get; set; }

        public PasswordPolicyConfig PolicyResult { get; set; }

		/// <summary>
		/// Nullable, so it stays empty when no user id is returned.
		/// </summary>
		public int? UserId { get; set; }

		/// <summary>
		/// Token do autoryzacji. <c>Null</c>, jeżeli wymagana aktywacja.
		/// </summary>
		public string TokenValue { get; set; }

		/// <summary>
		/// Termin ważności tokenu. <c>Null</c>, jeżeli wymagana aktywacja.
		/// </summary>
		public DateTimeOffset? TokenExpirationTime { get; set; }
	}
}

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
	/// Request to check if user's lock pin code is correct
	/// </summary>
	public class ValidateUserPinCodeArgs
    {
        /// <summary>
        /// User token. Required.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Pin code of lock selected by the user. Required
        /// </summary>
        public string Pin { get; set; }
    }
}

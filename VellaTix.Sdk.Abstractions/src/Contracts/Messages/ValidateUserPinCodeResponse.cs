namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
	/// Response to pin code check
	/// </summary>
	public class ValidateUserPinCodeResponse : ServiceResponse
    {
        /// <summary>
        /// Indicates if the input pin code was correct
        /// </summary>
        public bool IsCorrectedPinCode { get; set; }
    }
}

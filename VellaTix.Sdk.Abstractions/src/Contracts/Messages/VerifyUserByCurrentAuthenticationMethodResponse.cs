namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
	/// Response containing result of check user by current authentication method
	/// </summary>
	public class VerifyUserByCurrentAuthenticationMethodResponse : ServiceResponse
    {
    }
}

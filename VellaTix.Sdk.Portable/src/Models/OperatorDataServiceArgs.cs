using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Portable.Models
{	
	/// <summary>
	/// Arguments used when getting operator data
	/// </summary>
	public class OperatorDataServiceArgs : IPlatformArgs, IUserArgs
	{
		/// <inheritdoc />
		public string PlatformCodename { get; set; }
		
		/// <inheritdoc />
		public string Token { get; set; }
		
		/// <summary>
		/// Codename of operator for which to get data
		/// </summary>
		public string OperatorCodename { get; set; }
	}
}

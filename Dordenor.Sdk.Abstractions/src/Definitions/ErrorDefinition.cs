using System;
using Dordenor.Sdk.Abstractions.Data;
using PropertyChanged;

namespace Dordenor.Sdk.Abstractions.Definitions
{
	/// <summary>
	/// Describes one error: an enum Code plus the string key of its message. The remaining fields
	/// are filled after construction, depending on ErrorType.
	/// </summary>
	public class ErrorDefinition
	{
		/// <summary>
		/// Initialize new instance of <see cref="ErrorDefinition"/>
		/// </summary>
		/// <param name="code">Error code</param>
		/// <param name="stringKey">Key of string with error message</param>
		public ErrorDefinition(Enum code, string stringKey)
		{
			// Code accepts any enum type, so errors from different enums share this one definition
			// type.
			Code = code;
			StringKey = stringKey;
		}

		/// <summary>
		/// Error code
		/// </summary>
		public Enum Code { get; }

		/// <summary>
		/// Key of string with error message
		/// </summary>
		public string StringKey { get; }

		/// <summary>
		/// Type of error (backend, native or default)
		/// <seealso cref="Data.ErrorType"/>
		/// </summary>
		public ErrorType ErrorType { get; set; }

		/// <summary>
		/// Error code returned by backend (if Type is set to <see cref="ErrorType.Backend"/>)
		/// </summary>
		public string BackendCode { get; set; }

		/// <summary>
		/// Error ids keeping track to logs
		/// </summary>
		public string LogId { get; set; }

		/// <summary>
		/// Error code returned by native part (if Type is set to <see cref="ErrorType.Native"/>) on Android
		/// </summary>
		public string AndroidNativeCode { get; set; }

		/// <summary>
		/// Error code returned by native part (if Type is set to <see cref="ErrorType.Native"/>) on iOS
		/// </summary>
		public string IosNativeCode { get; set; }

		/// <summary>
		/// Reference to additional data
		/// </summary>
		public object AdditionalData { get; set; }

		/// <summary>
		/// The copy keeps ErrorType and LogId; AdditionalData is shared by
		/// reference, not cloned.
		/// </summary>
		public ErrorDefinition Clone()
		{
			return new ErrorDefinition(Code, StringKey)
			{
				ErrorType = ErrorType,
				LogId = LogId,
				BackendCode = BackendCode,
				AndroidNativeCode = AndroidNativeCode,
				IosNativeCode = IosNativeCode,
				AdditionalData = AdditionalData,
			};
		}
	}
}

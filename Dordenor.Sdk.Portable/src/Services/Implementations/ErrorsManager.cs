/*
 * Keeps ErrorDefinitions by enum code and hands out clones so callers can change them freely; a
 * null, UnknownError or unregistered code, or a filter with no match, gets a clone of the built-in
 * unknown definition.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class ErrorsManager : IErrorsManager
	{
		private Dictionary<Enum, ErrorDefinition> errorDefinitions = new Dictionary<Enum, ErrorDefinition>();
		private ErrorDefinition unknownErrorDefinition = new ErrorDefinition(DordenorSdkErrorCode.UnknownError, "sdk.unhandledException");

		public ErrorDefinition GetErrorDefinition(Enum code)
		{
			if (code == null || code.Equals(DordenorSdkErrorCode.UnknownError))
			{
				return unknownErrorDefinition.Clone();
			}

			if (!errorDefinitions.TryGetValue(code, out var definition))
			{
				definition = unknownErrorDefinition;
			}

			return definition?.Clone();
		}

		public ErrorDefinition GetErrorDefinition(Func<ErrorDefinition, bool> filter)
		{
			// With several matches, the first in dictionary enumeration order wins.
			var errorDefinition = errorDefinitions.Values.FirstOrDefault(filter) ?? unknownErrorDefinition;
			return errorDefinition.Clone();
		}

		public void RegisterErrors(IEnumerable<ErrorDefinition> errorDefinitions)
		{
			foreach (var errorDefinition in errorDefinitions)
			{
				// Re-registering a code replaces its definition.
				this.errorDefinitions[errorDefinition.Code] = errorDefinition;
			}
		}
	}
}

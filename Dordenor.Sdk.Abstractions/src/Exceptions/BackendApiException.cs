/*
 * Exception that stores a backend code and an error codename in its Data dictionary under the keys
 * Code and ErrorCodename; Message stays at its default.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Exceptions
{
	public class BackendApiException : Exception
	{
		public BackendApiException(int code, string errorCodename)
		{
			Data.Add("Code", code);
			Data.Add("ErrorCodename", errorCodename);
		}
	}
}

/*
 * Parameterless exception type with no members of its own.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Exceptions
{
	public class NoConnectionException : Exception
	{
		public NoConnectionException()
		{
		}
	}
}

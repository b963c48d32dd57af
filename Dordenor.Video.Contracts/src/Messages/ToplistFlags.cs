/*
 * Toplist query bit flags; MovieCount adds movie counts to the result.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	public enum ToplistFlags
	{
		None		= 0,
		MovieCount	= 1
	}
}

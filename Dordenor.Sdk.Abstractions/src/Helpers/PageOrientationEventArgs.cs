/*
 * Event arguments carrying a PageOrientation, which is set once in the constructor and then
 * read-only.
 */
using System;
using Dordenor.Sdk.Abstractions.Definitions;

namespace Dordenor.Sdk.Abstractions.Helpers
{
	public class PageOrientationEventArgs : EventArgs
	{
		public PageOrientationEventArgs(PageOrientation orientation)
		{
			Orientation = orientation;
		}

		public PageOrientation Orientation { get; }
	}
}

using System;
using VellaTix.Sdk.Abstractions.Definitions;

namespace VellaTix.Sdk.Abstractions.Helpers
{
	/// <summary>
	/// The new orientation of the page, as IScreenService reports it (the Dordenor SDK has the same class over the
	/// Dordenor PageOrientation).
	/// </summary>
	public class PageOrientationEventArgs : EventArgs
	{
		public PageOrientationEventArgs(PageOrientation orientation)
		{
			Orientation = orientation;
		}

		public PageOrientation Orientation { get; }
	}
}

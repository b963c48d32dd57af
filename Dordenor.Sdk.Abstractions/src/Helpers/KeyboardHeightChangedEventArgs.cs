/*
 * Event arguments holding a keyboard height that is fixed at construction.
 */
using System;
namespace Dordenor.Sdk.Abstractions.Helpers
{
	public class KeyboardHeightChangedEventArgs : EventArgs
	{
		public KeyboardHeightChangedEventArgs(double keyboardHeight)
		{
			KeyboardHeight = keyboardHeight;
		}

		public double KeyboardHeight { get; }
	}
}

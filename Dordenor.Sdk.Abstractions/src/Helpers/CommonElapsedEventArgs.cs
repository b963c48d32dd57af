/*
 * Handler delegate and event arguments carrying a settable DateTime named SignalTime.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Helpers
{
	public delegate void CommonElapsedEventHandler(object sender, CommonElapsedEventArgs e);

	public class CommonElapsedEventArgs : EventArgs
	{
		public DateTime SignalTime { get; set; }
	}
}

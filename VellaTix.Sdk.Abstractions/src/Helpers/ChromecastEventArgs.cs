/*
 * Event data carrying a single numeric Progress value, settable by the raiser.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Helpers;

public class ChromecastEventArgs : EventArgs
{
	public double Progress { get; set; }
}

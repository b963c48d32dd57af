/*
 * Event data that carries the kind of touch action that occurred.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using System;

namespace VellaTix.Sdk.XF.Infrastructure
{
	public class TouchActionEventArgs : EventArgs
	{
        public TouchActionType Type { get; set; }
    }
}

/*
 * Lets a command report its completion as a stream of booleans.
 */
using System;

namespace VellaTix.Sdk.Portable.Commands
{
    public interface IObservableCommand
    {
        IObservable<bool> Completed { get; }
    }
}

/*
 * Looks up an ICommand by its string name, resolving it within the Autofac lifetime scope the
 * caller passes in.
 */
using Autofac;
using System.Windows.Input;

namespace VellaTix.Sdk.Abstractions.Commands
{
    public interface ICommandFactory
    {
        ICommand GetCommand(string name, ILifetimeScope scope);
    }
}

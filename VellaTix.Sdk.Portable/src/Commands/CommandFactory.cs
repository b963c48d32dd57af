using Autofac;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Commands;

namespace VellaTix.Sdk.Portable.Commands
{
    /// <summary>
    /// Resolves a command by its name from the given scope: the startup modules register every
    /// *Command class of their assembly as a named ICommand (the type's name).
    /// </summary>
    public class CommandFactory : ICommandFactory
    {
        /// <summary>
        /// Returns null when no command of that name is registered.
        /// </summary>
        public ICommand GetCommand(string name, ILifetimeScope scope)
        {
            return scope.ResolveOptionalNamed<ICommand>(name);
        }
    }
}

/*
 * Resolves the real command by name from the factory on every Execute, passing the application
 * container, and runs it with the same parameter only when that command's CanExecute allows it.
 */
using System;
using VellaTix.Sdk.Abstractions.Commands;
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Commands
{
    public class ProxyCommand : ICommand
    {
        private readonly ICommandFactory commandFactory;
        private readonly string commandName;

        public ProxyCommand(ICommandFactory commandFactory, string commandName)
        {
            this.commandFactory = commandFactory;
            this.commandName = commandName;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, so bound controls stay enabled; the resolved command's own check happens
        /// only inside Execute.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var commandToExacute = commandFactory.GetCommand(commandName, Infrastructure.AppContainer.Container);
            // An unknown name makes Execute do nothing.
            if (commandToExacute == null)
                return;

            if(commandToExacute.CanExecute(parameter))
                commandToExacute.Execute(parameter);
        }
    }
}

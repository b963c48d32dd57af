/*
 * Resolves commands by name through a delegate supplied at construction, so the lookup rule,
 * including what an unknown name yields, belongs to whoever builds the factory.
 */
using VellaTix.Sdk.Abstractions.Commands;
using System;
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Commands
{
    public class ProxyCommandFactory : IProxyCommandFactory
    {
        private readonly Func<string, ProxyCommand> getProxyCommand;

        public ProxyCommandFactory(Func<string, ProxyCommand> getProxyCommand)
        {
            this.getProxyCommand = getProxyCommand;
        }

        public ICommand GetCommand(string name)
        {
            return getProxyCommand.Invoke(name);
        }
    }
}

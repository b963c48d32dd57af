/*
 * Returns an ICommand looked up by a name string.
 */
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Commands
{
    public interface IProxyCommandFactory
    {
        ICommand GetCommand(string name);
    }
}

using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Commands
{
    /// <summary>
    /// Base of the SDK's commands without a parameter whose work is asynchronous.
    /// </summary>
    public abstract class AsyncCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract Task ExecuteAsync();

        public virtual bool CanExecute() => true;

        public virtual bool CanExecute(object parameter) => CanExecute();

        public virtual async void Execute(object parameter) => await ExecuteAsync();

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Base of the SDK's asynchronous commands taking a parameter of type T. A parameter of
    /// another type can neither execute nor run.
    /// </summary>
    public abstract class AsyncCommand<T> : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract Task ExecuteAsync(T parameter);

        public virtual bool CanExecute(T parameter) => true;

        public virtual bool CanExecute(object parameter) => TryGetParameter(parameter, out var value) && CanExecute(value);

        public virtual async void Execute(object parameter)
        {
            if (TryGetParameter(parameter, out var value))
            {
                await ExecuteAsync(value);
            }
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        private static bool TryGetParameter(object parameter, out T value)
        {
            if (parameter is T typed)
            {
                value = typed;
                return true;
            }

            value = default;
            return parameter == null && default(T) == null;
        }
    }
}

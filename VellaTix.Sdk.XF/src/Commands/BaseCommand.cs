/*
 * Adapts the object-typed calls of ICommand to typed or parameterless methods that subclasses
 * override. The generic form runs only for a parameter of type T, or for null when T can be null;
 * any other value makes CanExecute false and Execute do nothing.
 */
using System;
using System.Windows.Input;

namespace VellaTix.Sdk.Portable.Commands
{
    /// <summary>
    /// Base of the SDK's synchronous commands without a parameter.
    /// </summary>
    public abstract class BaseCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract void Execute();

        public virtual bool CanExecute() => true;

        public virtual bool CanExecute(object parameter) => CanExecute();

        public virtual void Execute(object parameter) => Execute();

        /// <summary>
        /// Call this after a CanExecute condition changes, so that bound controls query it again.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Base of the SDK's synchronous commands taking a parameter of type T.
    /// </summary>
    public abstract class BaseCommand<T> : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract void Execute(T parameter);

        public virtual bool CanExecute(T parameter) => true;

        /// <summary>
        /// Example: with T as int, null fails the check because default(int) is 0, so null is never
        /// cast to int.
        /// </summary>
        public virtual bool CanExecute(object parameter) => (parameter is T || parameter == null && default(T) == null) && CanExecute((T)parameter);

        public virtual void Execute(object parameter)
        {
            if (parameter is T || parameter == null && default(T) == null)
            {
                Execute((T)parameter);
            }
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}

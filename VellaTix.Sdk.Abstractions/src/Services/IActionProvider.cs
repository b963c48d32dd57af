/*
 * Stores actions and async functions under string keys and runs them by key, either synchronously
 * or asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IActionProvider
    {
        void Register(Action action, string actionKey);
        void Register(Func<Task> func, string actionKey);
        Task InvokeAsync(string funcKey);
        void Invoke(string actionKey);
    }
}

/*
 * Keeps two string-keyed registries, one for plain actions and one for task-returning functions,
 * so a key can name one of each without clashing. Registering an existing key replaces its entry,
 * and invoking a key that was never registered does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class ActionProvider : IActionProvider
    {
        private Dictionary<string, Action> actionDictionary;
        private Dictionary<string, Func<Task>> funcDictionary;

        public ActionProvider()
        {
            actionDictionary = new Dictionary<string, Action>();
            funcDictionary = new Dictionary<string, Func<Task>>();
        }

        public void Register(Action action, string actionKey)
        {
            // The indexer overwrites silently, and a null key throws ArgumentNullException as with
            // any Dictionary.
            actionDictionary[actionKey] = action;
        }

        public void Register(Func<Task> func, string actionKey)
        {
            funcDictionary[actionKey] = func;
        }

        public async Task InvokeAsync(string funcKey)
        {
            if (funcDictionary.ContainsKey(funcKey))
            {
                await funcDictionary[funcKey]?.Invoke();
            }
        }

        public void Invoke(string acitonKey)
        {
            if (actionDictionary.ContainsKey(acitonKey))
            {
                actionDictionary[acitonKey]?.Invoke();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Collects tasks started elsewhere so a caller can await them as one batch; the list is
    /// created on first use.
    /// </summary>
    public class ParallelTaskService : IParallelTaskService
    {
        private readonly Lazy<List<Task>> tasks = new Lazy<List<Task>>();

        public void AddTask(Task task) => tasks.Value.Add(task);

        public async Task WaitForAllAsync()
        {
            // If any task faults, WhenAll rethrows here; the list is still cleared so the
            // finished tasks are not awaited again on the next wait.
            try
            {
                await Task.WhenAll(tasks.Value);
            }
            finally
            {
                tasks.Value.Clear();
            }
        }
    }
}

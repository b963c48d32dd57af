using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ParallelTaskService : IParallelTaskService
    {
        /// <summary>
        /// Not synchronised, so adding tasks and waiting must not overlap on different threads.
        /// </summary>
        private readonly Lazy<List<Task>> tasks = new Lazy<List<Task>>();

        public void AddTask(Task task)
        {
            this.tasks.Value.Add(task);
        }

        public async Task WaitForAllAsync()
        {
            // If any task fails, the exception propagates before Clear, so the failed batch stays
            // in the list and is awaited again next time.
            await Task.WhenAll(this.tasks.Value);
            this.tasks.Value.Clear();
        }
    }
}

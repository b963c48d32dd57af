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
            // The batch is taken out of the list before awaiting, so a failed batch is not
            // awaited again next time.
            var pending = this.tasks.Value.ToArray();
            this.tasks.Value.Clear();
            await Task.WhenAll(pending);
        }
    }
}

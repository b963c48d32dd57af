/*
 * Collects tasks one at a time and exposes an asynchronous wait for all of them.
 */
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IParallelTaskService
    {
        void AddTask(Task task);

        Task WaitForAllAsync();
    }
}

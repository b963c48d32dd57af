/*
 * Declares a collector that adds tasks one at a time and then awaits them together.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IParallelTaskService
    {
        void AddTask(Task task);
        Task WaitForAllAsync();
    }
}

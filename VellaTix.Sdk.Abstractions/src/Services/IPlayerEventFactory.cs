/*
 * Executes a player event by its key, with an optional typed parameter.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerEventFactory
    {
        Task ExecuteAsync(string eventKey);
        Task ExecuteAsync<T>(string eventKey, T parameter);
    }
}

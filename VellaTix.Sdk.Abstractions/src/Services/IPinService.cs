/*
 * Sets, updates or validates the user PIN asynchronously, and each call returns a bool.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPinService
    {
        Task<bool> SetUserPinAsync(string pin);
        Task<bool> UpdateUserPinAsync(string oldPin, string newPin);
        Task<bool> ValidateUserPinAsync(string pin);
    }
}

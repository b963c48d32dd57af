/*
 * Keeps the current ParentalControl and publishes changes to it as an observable. It can also
 * load, save or reset parental control from user attributes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using ParentalControl = Dordenor.Sdk.Abstractions.Data.ParentalControl;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IParentalControlManager
    {
        ParentalControl ParentalControl { get; }
        Task<bool> GetAgeLimitAttributeAsync();
        /// <summary>
        /// The age is nullable, so null is a valid argument. The result comes back as a bool.
        /// </summary>
        Task<bool> SetAgeLimitAttributeAsync(int? parentalControlMaxAge);
        void SaveParentalControlFromAttributes(Dictionary<string, object> attributes);
        void ResetParentalControl();

        IObservable<ParentalControl> ParentalControlChanged { get; }
    }
}

/*
 * Keeps an in-memory parental-control state in step with one user attribute stored remotely, and
 * publishes every change through an observable. Reads fetch all user attributes and extract the
 * max-age value. Writes send that single attribute and update local state only when the response
 * handler runs its success callback. Updates mutate the current ParentalControl object, but a
 * reset replaces it, so references held from before a reset go stale.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ParentalControlManager : IParentalControlManager
    {
        private readonly IResponseHandler responseHandler;
        private readonly IBelberelUserApiService belberelUserApiService;
        /// <summary>
        /// Backs ParentalControlChanged; a Subject does not replay, so subscribers get only the
        /// changes emitted after they subscribe.
        /// </summary>
        private readonly Subject<ParentalControl> parentalControlChanged = new Subject<ParentalControl>();

        public ParentalControlManager(IResponseHandler responseHandler, IBelberelUserApiService belberelUserApiService)
        {
            ParentalControl = new ParentalControl();
            this.belberelUserApiService = belberelUserApiService;
            this.responseHandler = responseHandler;
        }

        public ParentalControl ParentalControl { get; private set; }
        public IObservable<ParentalControl> ParentalControlChanged => parentalControlChanged;

        public async Task<bool> GetAgeLimitAttributeAsync()
        {
            bool isSuccess = false;
            var response = await belberelUserApiService.GetUserAttributesAsync(new GetUserAttributesArgs());

            // isSuccess becomes true only if the handler runs the callback; otherwise false is
            // returned and local state is left untouched.
            await responseHandler.HandleAsync<GetUserAttributesResponse>(response,
                () =>
                {
                    isSuccess = true;

                    SaveParentalControlFromAttributes((Dictionary<string, object>)response.ApiResponse.Attributes);
                });
            return isSuccess;
        }

        public virtual void SaveParentalControlFromAttributes(Dictionary<string, object> attributes)
        {
            if (attributes == null)
            {
                return;
            }

            // A missing key leaves ageLimit null, which disables parental control, so an absent
            // server value clears any previous limit.
            attributes.TryGetValue("User_ParentalControlMaxAge", out var ageLimit);
            SetParentalControlAgeLimit(ageLimit);
        }

        public async Task<bool> SetAgeLimitAttributeAsync(int? parentalControlMaxAge)
        {
            bool isSuccess = false;
            var response = await belberelUserApiService.SetUserAttributesAsync(
                new SetUserAttributesArgs
                {
                    Attributes = new Dictionary<string, object> { { "User_ParentalControlMaxAge", parentalControlMaxAge } }
                });

            await responseHandler.HandleAsync<SetUserAttributesResponse>(response,
                () =>
                {
                    isSuccess = true;

                    // Local state follows the value that was sent, so saving null turns parental
                    // control off.
                    SetParentalControlAgeLimit(parentalControlMaxAge);
                });
            return isSuccess;
        }

        public void ResetParentalControl()
        {
            // Replaced rather than mutated, so the emitted object is a fresh default instance.
            ParentalControl = new ParentalControl();
            parentalControlChanged.OnNext(ParentalControl);
        }

        private void SetParentalControlAgeLimit(object ageLimit)
        {
            if (ageLimit != null)
            {
                // Convert.ToInt32 accepts boxed numbers and numeric strings; for example, 12L or
                // "12" both become 12, while a non-numeric string throws FormatException.
                ParentalControl.AgeLimit = Convert.ToInt32(ageLimit);
                ParentalControl.IsParentalControlEnabled = true;
            }
            else
            {
                ParentalControl.AgeLimit = null;
                ParentalControl.IsParentalControlEnabled = false;
            }

            parentalControlChanged.OnNext(ParentalControl);
        }
    }
}

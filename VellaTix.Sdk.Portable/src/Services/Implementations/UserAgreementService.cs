/*
 * Loads agreement lists and sends agreement values back, wrapping each raw agreement in an
 * AgreementModel. API calls pass their response to the response handler with a callback, and
 * results are only set inside that callback. If the handler does not invoke the callback, the
 * caller gets an empty list or false. The profile-based methods read the user manager's cached
 * profile and fetch it first only when none is cached. After a successful send, the cached
 * profile's agreements are updated in place and its ShowAgreementsPopup flag is recomputed, so
 * later profile reads see the new values without another fetch.
 */
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserAgreementService : IUserAgreementService
    {
        private readonly IAgreementApiService agreementApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IUserManager userManager;

        public UserAgreementService(IAgreementApiService agreementApiService, IResponseHandler responseHandler, IUserManager userManager)
        {
            this.agreementApiService = agreementApiService;
            this.responseHandler = responseHandler;
            this.userManager = userManager;
        }

        public async Task<List<AgreementModel>> GetAgreementsAsync(string groupCodename)
        {
            var agrements = new List<AgreementModel>();
            var getAgreementsResult = new GetAgreementsArgs()
            {
                GroupCodename = groupCodename
            };

            var response = await agreementApiService.GetAgreementsAsync(getAgreementsResult);
            // The list is replaced only inside this callback; otherwise the empty list created
            // above is returned.
            await responseHandler.HandleAsync(response, () =>
            {
                agrements = response.ApiResponse.Agreements.Select(x => new AgreementModel(x)).ToList();
            });

            return agrements;
        }

        public async Task<List<AgreementModel>> GetAllUserAgreementsAsync()
        {
            var userAgrements = new List<AgreementModel>();
            // The profile is fetched only when nothing is cached yet, so this normally reads the
            // existing profile without a network call.
            if (userManager.UserProfile == null)
            {
                await userManager.GetUserProfileAsync();
            }

            // A profile with no Agreements collection yields an empty list rather than null.
            if (userManager.UserProfile.Agreements != null)
            {
                userAgrements = userManager.UserProfile.Agreements.Select(x => new AgreementModel(x)).ToList();
            }

            return userAgrements;
        }

        public async Task<List<AgreementModel>> GetUserAgreementsAfterLoginAsync()
        {
            var userAgrements = new List<AgreementModel>();
            if (userManager.UserProfile == null)
            {
                await userManager.GetUserProfileAsync();
            }

            var userProfile = userManager.UserProfile;
            // Both collections must be present; if either is null the result is empty.
            if (userProfile.Agreements != null && userProfile.AgreementCodenamesAfterLogin != null)
            {
                // Keeps only agreements whose DefinitionCodename appears in
                // AgreementCodenamesAfterLogin. For example, agreements with codenames A, B and C
                // and an after-login list of [B] yield just B.
                var afterLoginAgreements = userProfile.Agreements
                    .Where(a => userProfile.AgreementCodenamesAfterLogin.Any(c => c == a.DefinitionCodename))
                    .ToList();

                userAgrements = afterLoginAgreements.Select(x => new AgreementModel(x)).ToList();
            }

            return userAgrements;
        }

        public async Task<bool> SendUserAgreementsAsync(IEnumerable<AgreementModel> agreements)
        {
            // Each model becomes a definition id and value pair; the same sequence is enumerated
            // again below to update the cache.
            var agreementsToSend = new SetUserAgreementsArgs()
            {
                UserAgreementsToSet = agreements.Select(a => new UserAgreementToSet()
                {
                    AgreementDefinitionId = a.DefinitionId,
                    ValueToSet = a.AgreementValue
                }).ToArray()
            };

            var response = await agreementApiService.SetUserAgreementsAsync(agreementsToSend);

            var isSuccess = false;
            await responseHandler.HandleAsync(response, () =>
            {
                isSuccess = true;
                foreach (var agreement in agreements)
                {
                    // Agreements sent but not present in the cached profile are skipped, and a
                    // null Agreements collection skips them all.
                    var userAgreementResult = userManager.UserProfile.Agreements?.FirstOrDefault(l => l.DefinitionId == agreement.DefinitionId);
                    if (userAgreementResult != null)
                    {
                        userAgreementResult.Value = agreement.AgreementValue;
                    }
                }

                // The popup flag is set when any mandatory agreement is still false; comparing
                // with true turns a null Agreements collection into false.
                userManager.UserProfile.ShowAgreementsPopup = userManager.UserProfile.Agreements?.Any(x => x.DefinitionRule.Equals(AgreementRule.Mandatory) && x.Value.Equals(false)) == true;
            });

            return isSuccess;
        }
    }
}

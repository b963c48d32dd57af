/*
 * Loads and saves the user's agreements. GetAgreementsAsync maps one group's agreements fetched
 * from the API. The two user methods read agreements from the user manager's cached profile,
 * loading the profile first when none is cached. One of them returns all agreements, the other
 * only those whose codename is listed in AgreementCodenamesAfterLogin. SendUserAgreementsAsync
 * posts new values and, on success, writes them into the cached profile and recomputes its
 * ShowAgreementsPopup flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using VellaTix.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Video.Agreements.Messages;
using Dordenor.Video.Agreements;
using VellaTix.Contracts.Messages;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class UserAgreementService : IUserAgreementService
	{
		private readonly IAgreementApiService agreementApiService;
		private readonly IDevicePlatform devicePlatform;
		private readonly IMapper mapper;
		private readonly IResponseHandler responseHandler;
		private readonly IUserManager userManager;

		public UserAgreementService(
			IAgreementApiService agreementApiService,
			IDevicePlatform devicePlatform,
			IMapper mapper,
			IResponseHandler responseHandler,
			IUserManager userManager)
		{
			this.agreementApiService = agreementApiService;
			this.devicePlatform = devicePlatform;
			this.mapper = mapper;
			this.responseHandler = responseHandler;
			this.userManager = userManager;
		}




		public async Task<List<AgreementModel>> GetAgreementsAsync(string groupCodename)
		{
			// Filled only inside the success callback; if the response handler does not invoke it,
			// the empty list is returned.
			var agrements = new List<AgreementModel>();

			var response = await this.agreementApiService.GetAgreementsAsync(new GetAgreementsArgs { GroupCodename = groupCodename });

			await this.responseHandler.HandleAsync(response, () =>
				this.mapper.Map(response.ApiResponse.Agreements, agrements)
			);

			return agrements;
		}

		public async Task<List<AgreementModel>> GetAllUserAgreementsAsync()
		{
			var userAgrements = new List<AgreementModel>();

			// The profile is fetched only when none is cached; UserProfile is read again after the
			// await.
			if (this.userManager.UserProfile == null)
			{
				await this.userManager.GetUserProfileAsync();
			}

			if (this.userManager.UserProfile.Agreements != null)
			{
				this.mapper.Map(this.userManager.UserProfile.Agreements, userAgrements);
			}

			return userAgrements;
		}

		public async Task<List<AgreementModel>> GetUserAgreementsAfterLoginAsync()
		{
			var userAgrements = new List<AgreementModel>();

			if (this.userManager.UserProfile == null)
			{
				await this.userManager.GetUserProfileAsync();
			}

			var profile = this.userManager.UserProfile;

			if (profile.Agreements != null && profile.AgreementCodenamesAfterLogin != null)
			{
				// Keeps an agreement when its DefinitionCodename is in the after-login list; e.g.
				// codenames [A, C] over agreements A, B, C keep A and C, in the profile's order.
				var agreementsAfterLogin = profile.Agreements
					.Where(a => profile.AgreementCodenamesAfterLogin
					.Any(c => c == a.DefinitionCodename));

				this.mapper.Map(agreementsAfterLogin, userAgrements);
			}

			return userAgrements;
		}

		public async Task<bool> SendUserAgreementsAsync(IEnumerable<AgreementModel> agreements)
		{
			// Each agreement is sent as just its definition id and the value to set.
			var agreementToSet = new SetUserAgreementsArgs
			{
				UserAgreementsToSet = agreements
					.Select(a => new UserAgreementToSet
					{
						AgreementDefinitionId = a.DefinitionId,
						ValueToSet = a.AgreementValue
					})
					.ToArray()
			};

			var sendResponse = await this.agreementApiService.SetUserAgreementsAsync(agreementToSet);

			// Stays false unless the response handler runs the success callback below.
			var isSuccess = false;

			await this.responseHandler.HandleAsync(sendResponse, () =>
			{
				isSuccess = true;

				//update loaded user profile
				foreach (var agreement in agreements)
				{
					// Agreements the cached profile does not hold are skipped, so only
					// already-loaded entries are updated.
					var userAgreement = this.userManager.UserProfile.Agreements?.FirstOrDefault(l => l.DefinitionId == agreement.DefinitionId);
					if (userAgreement != null)
					{
						userAgreement.Value = agreement.AgreementValue;
					}
				}
				// True while any mandatory-by-user agreement is still false; e.g. accepting the
				// last such agreement turns it false. The == true comparison makes a null
				// Agreements list give false.
				this.userManager.UserProfile.ShowAgreementsPopup = this.userManager.UserProfile.Agreements?.Any(x => x.DefinitionRule.Equals(AgreementRule.MandadtoryByUser) && x.Value.Equals(false)) == true;

			});

			return isSuccess;
		}
	}
}

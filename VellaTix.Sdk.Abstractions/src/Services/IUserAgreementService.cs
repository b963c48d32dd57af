/*
 * Asynchronous agreement lists fetched by group codename, for all user agreements, or after login,
 * plus sending agreements back with a bool result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserAgreementService
	{
		Task<List<AgreementModel>> GetAgreementsAsync(string groupCodename);

		Task<List<AgreementModel>> GetAllUserAgreementsAsync();

		Task<List<AgreementModel>> GetUserAgreementsAfterLoginAsync();

		Task<bool> SendUserAgreementsAsync(IEnumerable<AgreementModel> agreements);
	}
}

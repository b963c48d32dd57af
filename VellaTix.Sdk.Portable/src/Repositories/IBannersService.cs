/*
 * Fetches banner data for a slot codename, with an overload that also takes an override template
 * name.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface IBannersService
    {
        Task<BannersData> GetBannersAsync(string slotCodename);

        Task<BannersData> GetBannersAsync(string slotCodename, string overrideTemplateName);
    }
}

/*
 * Contract for asynchronously fetching a page's content, identified by a page codename string.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.DataModels;

namespace VellaTix.Sdk.XF.Services
{
    public interface IMainPageService
    {
        Task<PageContentModel> GetPageContentAsync(string pageCodename);
    }
}

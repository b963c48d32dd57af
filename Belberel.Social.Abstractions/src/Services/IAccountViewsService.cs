/*
 * Contract to open the login view; its task returns no value.
 */
using System.Threading.Tasks;

namespace Belberel.Social.Abstractions.Services
{
    public interface IAccountViewsService
    {
        Task OpenLoginViewAsync();
    }
}

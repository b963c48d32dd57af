/*
 * Shows the rating dialog, with force defaulting to false.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IRatingService
    {
        Task ShowRatingDialog(bool force = false);
    }
}

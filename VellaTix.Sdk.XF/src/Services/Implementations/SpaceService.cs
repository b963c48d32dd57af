using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Reserves the screen space the system navigation buttons take when they are drawn over the
    /// app (translucent): the resource "SpaceForVirtualNavigationBar" that pages put at their
    /// bottom is set to the buttons' height, or 0 when the buttons have their own space.
    /// </summary>
    public class SpaceService : ISpaceService
    {
        private readonly IScreenService screenService;

        public SpaceService(IScreenService screenService)
        {
            this.screenService = screenService;
        }

        public void InitSpaceService()
        {
            var resources = Application.Current?.Resources;
            if (resources == null)
            {
                return;
            }

            resources[CalleLinConstants.Resources.DynamicResourceKeys.SpaceForVirtualNavigationBar] =
                screenService.HasTranslucentNavigationButtons ? CalleLinConstants.Sizes.NavigationButtonsHeight : 0d;
        }
    }
}

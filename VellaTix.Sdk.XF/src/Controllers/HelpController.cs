/*
 * Loads the help page's content from the CMS when the page appears. It asks for at most one
 * content, with its image, from the category named for the current application language. The
 * response handler decides whether the title, HTML text and image URL are copied into the model.
 */
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The help page shows the operator's help content from the CMS: the first content of the
    /// category "help-{language}" (as onboarding uses "onboarding-{language}").
    /// </summary>
    public class HelpController : BaseController<HelpModel>, IAppearingAsync
    {
        private readonly ICmsApiService cmsApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ILocalizationService localizationService;

        public HelpController(ICmsApiService cmsApiService, IResponseHandler responseHandler, ILocalizationService localizationService)
        {
            this.cmsApiService = cmsApiService;
            this.responseHandler = responseHandler;
            this.localizationService = localizationService;
        }

        public async Task OnAppearingAsync()
        {
            // Returns without a request when IsLoaded is already set.
            if (IsLoaded)
            {
                return;
            }

            StartDataLoad();
            // Limit is 1 because only the first content is ever shown.
            var response = await cmsApiService.GetContentsAsync(new GetContentsArgs
            {
                CategoryCodenames = new[] { $"help-{localizationService.GetApplicationLanguage()}" },
                Limit = 1,
                ContentFlags = ContentFlags.Image
            }).ConfigureAwait(false);

            await responseHandler.HandleAsync(response, () =>
            {
                // A null or empty list leaves the model as it was.
                var content = response.ApiResponse.Contents?.FirstOrDefault();
                if (content != null)
                {
                    Model.Title = content.Title;
                    Model.HtmlText = content.Text;
                    Model.ImageUrl = content.ImageUrl;
                }
            }).ConfigureAwait(false);
            FinishDataLoad();
        }
    }
}

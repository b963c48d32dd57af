using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// A tag of the search results tapped (its text, "#drama"): the search page searches for it, as a
    /// recent query tapped does. Nothing happens away from the search page.
    /// </summary>
    public class TapTagItemCommand : BaseCommand<string>
    {
        private readonly INavigationService navigationService;

        public TapTagItemCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override bool CanExecute(string tag) => !string.IsNullOrWhiteSpace(tag);

        public override void Execute(string tag)
        {
            var search = navigationService.GetController<SearchViewModel>();
            if (search == null)
            {
                return;
            }

            search.Model.Query = tag;
            search.SearchCommand.Execute(null);
        }
    }
}

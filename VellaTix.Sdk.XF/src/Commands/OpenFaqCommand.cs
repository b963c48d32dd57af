/*
 * Command that asks the external links service to open the FAQ; it takes no parameter and adds no
 * logic of its own.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    public class OpenFaqCommand : BaseCommand
    {
        private readonly IExternalLinksService externalLinksService;

        public OpenFaqCommand(IExternalLinksService externalLinksService)
        {
            this.externalLinksService = externalLinksService;
        }

        public override void Execute()
        {
            externalLinksService.OpenFaqAsync();
        }
    }
}

using System.Collections.Generic;
using Belberel.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace Belberel.Sdk.Abstractions.Services
{
    /// <summary>
    /// Reads the static pages (footer links) that the bootstrap answer carries.
    /// </summary>
    public interface IBootstrapCmsManager
    {
        List<StaticPageModel> GetStaticPages(BootstrapResponse bootstrapResponse);
    }
}

/*
 * Controller contract exposing an AssetPageModel and three settable async callbacks. It receives a
 * navigation parameter through the inherited SetParameter.
 */
using VellaTix.Sdk.XF.Models;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Controllers
{
    public interface IAssetController : INavigationParameter
    {
        Func<Task> CacheAssetPageAsync { get; set; }
        Func<Task> ScrollToTopAsync { get; set; }
        Func<Task> ResetGalleryContainerAsync { get; set; }
        AssetPageModel Model { get; }
    }
}

/*
 * Builds a NavigationModel from an IPlayAssetModel through a single factory method.
 */
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPageParameterFactory
    {
        NavigationModel PrepareNavigationModel(IPlayAssetModel playAssetModel);
    }
}

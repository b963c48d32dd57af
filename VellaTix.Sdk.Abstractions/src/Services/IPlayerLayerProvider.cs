using VellaTix.Sdk.Abstractions.Infrastructure;
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerLayerProvider
    {
        /// <summary>
        /// Gets the player layer with visibility specific for given player page.
        /// </summary>
        IPlayerViewLayer GetPageLayer<T>(Type pageType);

        /// <summary>
        /// Returns the layer that carries the video stream itself, as opposed to page layers.
        /// </summary>
        IPlayerViewLayer GetStreamLayer();
    }
}

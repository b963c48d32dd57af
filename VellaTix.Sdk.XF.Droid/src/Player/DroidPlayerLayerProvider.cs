using System;
using Autofac;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// Builds the player's layers: the stream layer of the native player, and a layer for each
    /// control page, bound to the scope's T (the player service the pages' commands belong to).
    /// </summary>
    public class DroidPlayerLayerProvider : IPlayerLayerProvider
    {
        private readonly ILifetimeScope scope;
        private readonly IPlayerStreamLayer playerStreamLayer;

        public DroidPlayerLayerProvider(ILifetimeScope scope, IPlayerStreamLayer playerStreamLayer)
        {
            this.scope = scope;
            this.playerStreamLayer = playerStreamLayer;
        }

        public IPlayerViewLayer GetPageLayer<T>(Type pageType)
        {
            var page = (Page)Activator.CreateInstance(pageType);
            page.BindingContext = scope.Resolve<T>();
            return new PlayerPageLayer(Xamarin.Essentials.Platform.CurrentActivity, page);
        }

        public IPlayerViewLayer GetStreamLayer() => playerStreamLayer.GetStreamLayer();
    }
}

/*
 * Extends the base player layer setup with three control layers, one each for the windowed,
 * fullscreen and floating player pages, each obtained from the layer provider with IPlayerService
 * as the type argument.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Infrastructure
{
    public class TalladexPlayerLayerConfiguration : PlayerLayerConfiguration
    {
        public TalladexPlayerLayerConfiguration(IPlayerLayerProvider playerLayerProvider) : base(playerLayerProvider)
        {
        }

        public override void ConfigurePlayerLayers()
        {
            // The base call runs first, so these three keys replace any entries the base setup put
            // under the same names.
            base.ConfigurePlayerLayers();
            
            PlayerLayersDictionary["WindowControls"] =
                playerLayerProvider.GetPageLayer<IPlayerService>(typeof(WindowedPlayerPage));
            
            PlayerLayersDictionary["FullscreenControls"] =
                playerLayerProvider.GetPageLayer<IPlayerService>(typeof(FullscreenPlayerPage));
            
            PlayerLayersDictionary["FloatingControls"] =
                playerLayerProvider.GetPageLayer<IPlayerService>(typeof(FloatingPlayerPage));
        }
    }
}

/*
 * Sends player button-press analytics events, labelled with the Title that callers set beforehand.
 * One variant picks the event category from the player's current layer state.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PlayerAnalitics : IPlayerAnalitics
    {
        private readonly IAnalyticsService analyticsService;
        private readonly IPlayerLayerContainer playerLayerContainer;

        public PlayerAnalitics(IAnalyticsService analyticsService, IPlayerLayerContainer playerLayerContainer)
        {
            this.analyticsService = analyticsService;
            this.playerLayerContainer = playerLayerContainer;
        }

        public string Title { get; set; }

        public void ButtonPress(string eventCategory)
        {
            analyticsService.SendEvent(eventCategory, "button press", Title);
        }

        /// <summary>
        /// The fullscreen category is chosen only when CurrentPlayerState equals exactly
        /// "Fullscreen". Any other state, including null, uses the window category.
        /// </summary>
        public void ButtonPressStateSpecific(string windowEventCategory, string fullscreenEventCategory)
        {
            analyticsService.SendEvent(
               playerLayerContainer.CurrentPlayerState == "Fullscreen" ? fullscreenEventCategory : windowEventCategory,
               "button press",
               Title);
        }
    }
}

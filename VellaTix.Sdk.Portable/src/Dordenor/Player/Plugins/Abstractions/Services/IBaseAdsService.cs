using System;
using Dordenor.Player.Plugins.Abstractions.Data;

namespace Dordenor.Player.Plugins.Abstractions.Services
{
    /// <summary>
    /// The platform's advert player (DroidAdsService on Android; none registered means no adverts):
    /// its events, the playing ad's position, and skipping and releasing it.
    /// </summary>
    public interface IBaseAdsService
    {
        IObservable<AdvertEventData> OnAdvertEvent { get; }

        AdPlaybackInfo GetAdPlaybackInfo();

        void SkipAd();

        void Release();
    }
}

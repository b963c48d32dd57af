using System;
using System.Collections.Generic;
using Belberel.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using DordenorSdkAppData = Dordenor.Sdk.Abstractions.Data.DordenorSdkAppData;

namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The app's run-time data (one instance per app run, served by the app data container):
    /// the Dordenor SDK data (location, server time) plus the user's cached favourites,
    /// recordings and page state.
    /// </summary>
    public class CalleLinAppData : DordenorSdkAppData
    {
        public FavoritesConfig Favorites { get; set; } = new FavoritesConfig();

        public RecordingsAppData Recordings { get; set; } = new RecordingsAppData();

        public RecordingsAppData LocalPvrRecordings { get; set; } = new RecordingsAppData();

        public Dictionary<int, ChannelStatusResponse> ChannelStatusResponses { get; } = new Dictionary<int, ChannelStatusResponse>();

        public Dictionary<string, int> TransationItemIds { get; } = new Dictionary<string, int>();

        public PrimeTimeAndCalendarData PrimeTimeAndCalendarData { get; set; } = new PrimeTimeAndCalendarData();

        public List<StaticPageModel> StaticPages { get; set; } = new List<StaticPageModel>();

        public bool IsPromoCodeProcessing { get; set; }

        public bool IsPictureInPictureActive { get; set; }

        public bool DidScreenGoToSleep { get; set; }

        public PageOrientation OrientationBeforeSleep { get; set; }
    }
}

using System;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// The dates the rating prompt rests on: the app's first launch and the last device error.
    /// </summary>
    public interface IAppRatingDatabaseProvider
    {
        DateTime GetFirstLaunchApplicationDate();

        DateTime GetLastErrorDate();
    }
}

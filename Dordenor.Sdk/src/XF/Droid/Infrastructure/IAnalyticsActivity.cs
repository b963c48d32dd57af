namespace Dordenor.Sdk.XF.Droid.Infrastructure
{
    /// <summary>
    /// Marks an activity whose screens are reported to analytics: the application hands the
    /// analytics service its Firebase instance when such an activity is created.
    /// </summary>
    public interface IAnalyticsActivity
    {
    }
}

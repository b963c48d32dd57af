namespace VellaTix.Sdk.Lib.Droid.Infrastructure
{
    /// <summary>
    /// An application that casts: the receiver application id of its Chromecast sessions.
    /// </summary>
    public interface IChromecastApp
    {
        string CastAppId { get; }
    }
}

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Catch-up availability of a VOD.
    /// </summary>
    public class CatchupInfoDataModel
    {
    }
}

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Days the EPG has programmes for.
    /// </summary>
    public class AvailableDaysDataModel
    {
    }
}

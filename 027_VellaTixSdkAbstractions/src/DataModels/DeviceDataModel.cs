namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A device registered to the account.
    /// </summary>
    public class DeviceDataModel
    {
    }
}

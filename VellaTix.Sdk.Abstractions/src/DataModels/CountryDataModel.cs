namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A production country of a tile.
    /// </summary>
    public class CountryDataModel
    {
    }
}

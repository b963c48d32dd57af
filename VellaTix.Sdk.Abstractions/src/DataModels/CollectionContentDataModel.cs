namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A collection a tile belongs to.
    /// </summary>
    public class CollectionContentDataModel
    {
    }
}

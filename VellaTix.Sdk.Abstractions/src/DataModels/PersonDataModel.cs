namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A person credited on a tile.
    /// </summary>
    public class PersonDataModel
    {
    }
}

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// A video quality the player offers.
    /// </summary>
    public class QualityModel
    {
    }
}

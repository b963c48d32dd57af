namespace VellaTix.Sdk.Abstractions.Helpers
{
    /// <summary>
    /// What the user answered to the rating alert.
    /// </summary>
    public class RatingAlertResult
    {
    }
}

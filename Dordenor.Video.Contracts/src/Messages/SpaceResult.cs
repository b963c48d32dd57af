namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// A space (see GetSpaceResponse).
    /// </summary>
    public class SpaceResult
    {
    }
}

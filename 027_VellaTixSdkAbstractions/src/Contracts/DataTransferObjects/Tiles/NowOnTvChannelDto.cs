namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <summary>
    /// A channel of the now-on-TV filter answer.
    /// </summary>
    public class NowOnTvChannelDto
    {
    }
}

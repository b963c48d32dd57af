namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Answer of removing contents from a playlist.
    /// </summary>
    public class RemoveMediaContentPlaylistResult : ServiceResponse
    {
    }
}

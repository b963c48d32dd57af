/*
 * Turns any error object into a PlaybackError.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;

    public interface IErrorParser
    {
        PlaybackError Parse(object e);
    }
}

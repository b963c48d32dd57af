/*
 * Exposes one parameterless, synchronous Configure step for a mapper profile, so any setup it does
 * happens only through side effects.
 */
namespace VellaTix.Sdk.Abstractions.AppStart
{
    public interface IMapperProfile
    {
        void Configure();
    }
}

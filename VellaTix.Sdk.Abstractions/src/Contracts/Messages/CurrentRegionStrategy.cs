/*
 * Picks which region counts: the current one (0) or the region of residence (1).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum CurrentRegionStrategy
    {
        CurrentRegion = 0,
        RegionOfResidence = 1
    }
}

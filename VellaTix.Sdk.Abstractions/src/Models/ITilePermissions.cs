/*
 * Settable permission flags for a tile: pay-per-view, network and local PVR, catch-up, blackout,
 * package and region allowance, and playable stream.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITilePermissions : ITileFreeAccessMode
    {
        bool IsPpv { get; set; }
        bool IsNPvrEnabled { get; set; }
        bool IsLPvrEnabled { get; set; }
        bool IsCatchupEnabled { get; set; }
        bool IsBlackouted { get; set; }
        bool IsAllowedInPackage { get; set; }
        bool IsAllowedInRegion { get; set; }
        bool HasPlayableStream { get; set; }
    }
}

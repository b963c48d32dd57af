/*
 * Extends the EPG permission model with an availability text and a flag for showing it.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IEpgAvailabilityDescriptionModel : IEpgAssetPermissionModel
    {
        string AvailabilityDescription { get; set; }
        bool IsAvailabilityInfoVisible { get; set; }
    }
}

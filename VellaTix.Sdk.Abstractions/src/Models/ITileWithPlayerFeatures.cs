/*
 * Disabled player features, kept separately for the user and for the program.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileWithPlayerFeatures
    {
        DisabledPlayerFeatures DisabledPlayerFeaturesForUser { get; set; }

        DisabledPlayerFeatures DisabledPlayerFeaturesForProgram { get; set; }
    }
}

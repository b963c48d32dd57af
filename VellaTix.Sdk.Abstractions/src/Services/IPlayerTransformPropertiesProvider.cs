/*
 * Builds PlayerTransformProperties from three measurements: the reference state, the starting
 * state and the ending state.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerTransformPropertiesProvider
    {
        PlayerTransformProperties GetPlayerTransformProperties(PlayerMeasurements referenceStateMeasurements,
            PlayerMeasurements startingStateMeasurements, PlayerMeasurements endingStateMeasurements);
    }
}

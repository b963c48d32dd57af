/*
 * Computes player transforms between measured states. The setters take a reference state and a
 * starting and ending state. A horizontal and vertical deviation on a touch line becomes a step, a
 * step becomes a PlayerTransform, and a transform maps container measurements to a layout.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerTransformCalculator
    {
        void SetReferenceStateMeasurements(PlayerMeasurements referenceStateMeasurements);
        void SetPlayerStatesToTransform(PlayerMeasurements startingStateMeasurements, PlayerMeasurements endingStateMeasurements);
        double GetPlayerTransformStep(double horizontalDeviation, double verticalDeviation, PlayerTouchType line);
        PlayerTransform GetPlayerTransform(double transformStep);
        PlayerMeasurements GetContainerLayout(PlayerMeasurements containerMeasurements, PlayerTransform containerTransform);
    }
}

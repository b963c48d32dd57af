/*
 * Classifies a release-notes entry as a feature, a bug fix or an internal feature.
 */
namespace Dordenor.Common.Contracts
{
    public enum ChangeType
    {
        Feature,
        Bugfix,
        InternalFeature,
    }
}

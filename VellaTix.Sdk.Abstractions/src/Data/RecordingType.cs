/*
 * Names the kinds of recording, with two newer names that alias the older ones.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum RecordingType
    {
        NetworkPVR,
        LocalPVR,
        // The newer names.
        Cloud = NetworkPVR,
        Local = LocalPVR
    }
}

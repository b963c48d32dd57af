/*
 * Pairs a cast metadata kind with a string key.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Definitions
{
    public interface ICastDataDescriptor
    {
        CastMetadataKind CastMetadataKind { get; }
        string Key { get; }
    }
}

/*
 * Default count of recordings to get, 12. As a const, it is copied into calling assemblies at
 * compile time.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public static class RecordingsConstants
    {
        public const int DefaultNumberOfRecordingsToGet = 12;
    }
}

/*
 * Parses and returns EPG settings without taking any input.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;

    public interface IEpgSettingsParserService
    {
        EpgSettings ParseSettings();
    }
}

/*
 * Registration plugin for extra fields: validate them, handle them, or do both in one call, each
 * returning a RegisterPluginServiceResult.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IRegisterPluginService
  {
    RegisterPluginServiceResult ValidateAdditionalFields(AdditionalRegisterArgs args);

    RegisterPluginServiceResult HandleAdditionalFields(AdditionalRegisterArgs args);

    RegisterPluginServiceResult ValidateAndHandleAdditionalFields(AdditionalRegisterArgs args);
  }
}

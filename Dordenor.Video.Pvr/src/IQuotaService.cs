/*
 * Contract for reading and setting the recording quota on a platform.
 */
using Dordenor.Video.Pvr.Messages;

namespace Dordenor.Video.Pvr;

public interface IQuotaService
{
    GetQuotaResponse GetQuota(GetQuotaArgs args);
    SetQuotaResponse SetQuota(SetQuotaArgs args);
}

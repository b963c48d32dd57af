/*
 * Adds no fields to ServiceResponse for quota updates.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class SetQuotaResponse : ServiceResponse
{
}

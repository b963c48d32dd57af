/*
 * Reply to marking notifications read; adds nothing beyond ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Messages
{
    public class MarkAsReadResponse : ServiceResponse
    {
    }
}

/*
 * Adds no members; the encryption outcome rides on ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class EncryptUserResponse: ServiceResponse
    {
    }
}

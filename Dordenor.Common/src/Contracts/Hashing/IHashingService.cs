/*
 * Creates a salted hash of text and compares plain text against a hash using a salt.
 */
namespace Dordenor.Common.Contracts.Hashing
{
    public interface IHashingService
    {
        string CreateHash(string text, string salt);

        bool CompareHash(string hash, string plain, string salt);
    }
}

/*
 * Returns the SHA-1 hash of a string's UTF-8 bytes as 40 uppercase hex characters, with
 * BitConverter's hyphen separators removed. A null input throws from Encoding.GetBytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class CryptoUtil
    {
        public static string GetSha1(string input)
        {
            using (var shaHash = new SHA1Managed())
            {
                var str = BitConverter.ToString(shaHash.ComputeHash(Encoding.UTF8.GetBytes(input)));
                return str.Replace("-", String.Empty);
            }
        }
    }
}

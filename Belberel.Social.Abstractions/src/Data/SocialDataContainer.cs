/*
 * Result of a social operation, with the success flag and data fixed at construction and the code
 * and message settable afterwards.
 */
using System.Collections.Generic;

namespace Belberel.Social.Abstractions.Data
{
    public class SocialDataContainer
    {
        /// <summary>
        /// Passes a new empty dictionary, so Data is not null when this overload is used.
        /// </summary>
        public SocialDataContainer(bool isSuccess) : this(isSuccess, new Dictionary<string, string>())
        {
        }

        public SocialDataContainer(bool isSuccess, Dictionary<string, string> data)
        {
            IsSuccess = isSuccess;
            Data = data;
        }

        public bool IsSuccess { get; }

        public Dictionary<string, string> Data { get; }

        public int Code { get; set; }

        public string Message { get; set; }
    }
}

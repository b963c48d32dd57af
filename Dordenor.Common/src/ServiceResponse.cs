/*
 * Defines the base of every service reply: a single Result object carrying a success flag, a
 * numeric code, a message codename, details and a display message. The constructor fills Result at
 * once, so derived types and the extension helpers can read it without a null check. The outer
 * class opts all public members into Json.NET serialization, while the nested ServiceResult is a
 * data contract in which only members marked DataMember are serialized, so LogId is left out.
 */
namespace Dordenor.Common
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;

    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class ServiceResponse
    {
        [DataMember]
        public ServiceResult Result { get; set; }

        public ServiceResponse()
        {
            Result = new ServiceResult();
        }

        [DataContract]
        public class ServiceResult
        {
            // Server result codes the client branches on (the same numbers as VideoServiceConstants and VellaTix ErrorCodes).
            public const int InactiveAccount = 9001;
            public const int UnknownClient = 9006;
            public const int LoginAlreadyExists = 9510;
            public const int ExternalAuthenticationServiceNotAvailable = 10532;

            [DataMember]
            public bool Success { get; private set; }

            [DataMember]
            public int Code { get; private set; }

            [DataMember]
            public string MessageCodename { get; private set; }

            [DataMember]
            public string MessageDetails { get; private set; }

            /// <summary>
            /// Unlike the four fields above, DisplayMessage has a public setter, so it can be
            /// changed on an existing result.
            /// </summary>
            [DataMember]
            public string DisplayMessage { get; set; }

            /// <summary>
            /// Gets or sets log ID that can be used to find logged exception/error to this response.
            /// </summary>
            public string LogId { get; set; }

            /// <summary>
            /// A call to new ServiceResult() binds to this overload rather than the all-optional
            /// one; both leave Success false, Code 0 and every text null.
            /// </summary>
            public ServiceResult()
            {
            }

            /// <summary>
            /// Code defaults to ServiceErrors.ErrorCodes.NoError, which is 0.
            /// </summary>
            public ServiceResult(
                bool success = false,
                int code = ServiceErrors.ErrorCodes.NoError,
                string messageCodename = default(string),
                string messageDetails = default(string),
                string displayMessage = default(string))
            {
                Success = success;
                Code = code;
                MessageCodename = messageCodename;
                MessageDetails = messageDetails;
                DisplayMessage = displayMessage;
            }
        }
    }
}

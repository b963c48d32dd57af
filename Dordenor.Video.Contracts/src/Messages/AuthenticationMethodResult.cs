using Dordenor.Authentication.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    public class AuthenticationMethodResult
    {
        public int Id { get; set; }

        public string Codename { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Logical type of authentication method
        /// </summary>
        public AuthenticationMethodType Type { get; set; }

        /// <summary>
        /// Authentication method implementation (.NET class will be used for new email/password registration)
        /// </summary>
        public string AuthenticationMethodImplementationType { get; set; }


        /// <summary>
        /// Application id obtained from external service provider (e.g. Facebook)
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// Name of appropriate external service provider (e.g. Facebook)
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Configuration data in JSON format.
        /// Look at proper plugin for required JSON object.
        /// </summary>
        public string ServiceConfig { get; set; }
    }
}

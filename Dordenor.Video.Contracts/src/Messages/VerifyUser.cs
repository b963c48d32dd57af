using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Credentials checked again for the signed-in user: Login and Password on the local path,
    /// AdditionalInfo on the external one.
    /// </summary>
    public class VerifyUserArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Ip { get; set; }
        public Dictionary<string, string> AdditionalInfo { get; set; }
    }

    /// <summary>
    /// Result of verifying a user, local or external.
    /// </summary>
    public class VerifyUserResult : ServiceResultBase
    {
    }
}

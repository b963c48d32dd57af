/*
 * Holds login input: platform codename, email, password and caller IP. It is marked Obsolete, so
 * any use raises a compiler warning.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Obsolete("Do usunięcia w momencie z kontrolerami : BelberelDemoAccountController.cs - NIE DOPISYWAC nowych rzeczy")]
    public class LoginArgs
    {
        public string PlatformCodename { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Ip { get; set; }
    }
}

/*
 * Legacy login request carrying a platform codename, an email, a password and a client IP. It is
 * marked Obsolete, so each use raises an obsolete warning.
 */
using System;

namespace VellaTix.Messages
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

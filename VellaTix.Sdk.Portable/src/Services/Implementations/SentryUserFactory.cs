/*
 * Builds the user record attached to Sentry reports, pairing the current IP with either the
 * logged-in user's Id or a fixed placeholder, then passes it through an overridable hook.
 */
using System;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class SentryUserFactory : Dordenor.Sdk.Portable.Sentry.Data.ISentryUserFactory
    {
        /// <summary>
        /// Both dependencies are Lazy, so they are resolved on the first Create call rather than at
        /// construction.
        /// </summary>
        private readonly Lazy<IUserManager> userManager;
        private readonly Lazy<IIpAddressMonitorService> ipAddressMonitorService;

        public SentryUserFactory(Lazy<IUserManager> userManager, Lazy<IIpAddressMonitorService> ipAddressMonitorService)
        {
            this.userManager = userManager;
            this.ipAddressMonitorService = ipAddressMonitorService;
        }

        public SentryUser Create()
        {
            SentryUser user = null;

            // A null UserInfo and an empty or whitespace UserId such as "  " both take the
            // placeholder branch.
            if (userManager.Value.UserInfo != null && !string.IsNullOrWhiteSpace(userManager.Value.UserInfo.UserId))
            {
                user = new SentryUser(userManager.Value.UserInfo.UserId, ipAddressMonitorService.Value.CurrentIp);
            }
            else
            {
                user = new SentryUser("user not logged", ipAddressMonitorService.Value.CurrentIp);
            }

            return OnCreate(user);
        }

        protected virtual SentryUser OnCreate(SentryUser user)
        {
            return user;
        }
    }
}

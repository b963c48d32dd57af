/*
 * Carries the outcome of an Azure sign-in: identity claims from the ID token, the access token,
 * and whether sign-in succeeded.
 */
namespace Belberel.Social.Azure.XF.Infrastructure
{
    public class AzureUserContext
    {
        public string Name { get; set; }

        public string UserIdentifier { get; set; }

        public bool IsLoggedOn { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EmailAddress { get; set; }

        public string AccessToken { get; set; }
    }
}

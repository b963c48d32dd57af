/*
 * User profile and account operations: discovering authentication methods, getting and setting
 * profile data and attributes, and requesting and confirming email. It also covers newsletter
 * subscription, merging and deactivating users, logout and user encryption. Each operation takes
 * its own args type and returns a matching result or response type.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IUserService
  {
    GetAuthenticationMethodsResult GetAuthenticationMethods(GetAuthenticationMethodsArgs args);

    GetUserDataResult GetUserData(GetUserDataArgs args);

    SetUserDataResult SetUserData(SetUserDataArgs args);

    RequestEmailConfirmationResult RequestEmailConfirmation(RequestEmailConfirmationArgs args);

    ConfirmEmailResult ConfirmEmail(ConfirmEmailArgs args);

    SubscribeToNewsletterResult SubscribeToNewsletter(SubscribeToNewsletterArgs args);

    MergeUsersResult Merge(MergeUsersArgs args);

    DeactivateUserResponse Deactivate(DeactivateUserArgs args);

    LogoutResponse Logout(LogoutArgs args);

    GetUserAttributesResponse GetUserAttributes(GetUserAttributesArgs args);

    SetUserAttributesResponse SetUserAttributes(SetUserAttributesArgs args);

    EncryptUserResponse EncryptUser(EncryptUserArgs args);
  }
}

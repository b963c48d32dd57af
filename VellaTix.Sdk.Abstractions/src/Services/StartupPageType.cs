/*
 * Lists startup pages with explicit integer values, fixing each numeric code.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public enum StartupPageType
    {
        Login = 0,
        Agreements = 1,
        Onboarding = 2,
        Messages = 3,
    }
}

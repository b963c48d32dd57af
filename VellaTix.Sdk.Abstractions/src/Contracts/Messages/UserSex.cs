/*
 * User sex as stored: Male 0, Female 1.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum UserSex
    {
        Male,
        Female
    }
}

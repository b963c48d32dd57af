/*
 * One code for each of the eight combinations of three restrictions (adult content, parental
 * control and a locked channel), with 0 meaning none applies.
 */
namespace VellaTix.Sdk.Abstractions.Models.RestrictedContent
{
    public enum RestrictedContentResultEnum
    {
        /// <summary>
        /// These are plain codes, not bit flags: IsAdult (4) OR IsChannelLocked (6) does not give
        /// IsAdultIsChannelLocked (2).
        /// </summary>
        ContentAvailable                        = 0,
        IsAdultIsParentalControlIsChannelLocked = 1,
        IsAdultIsChannelLocked                  = 2,
        IsAdultIsParentalControl                = 3,
        IsAdult                                 = 4,
        IsParentalControlIsChannelLocked        = 5,
        IsChannelLocked                         = 6,
        IsParentalControl                       = 7,
        // The names callers give "no restriction".
        Allowed = ContentAvailable,
        NoRestrictions = ContentAvailable,
        Ok = ContentAvailable,
        NoProblem = ContentAvailable
    }
}

/*
 * Adds two EPG failure builders on ServiceError<T>. Each passes the receiver, a false flag, a
 * numeric code from ErrorCodes, a snake_case key and the optional message to
 * ServiceError<T>.Create and returns its result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Epg
{
    public static class EpgServiceResponseExtensions
    {
        public static T ProgramIsNotPpv<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, ErrorCodes.ProgramIsNotPpv, "program_is_not_ppv", message);
        }

        public static T NoPpvRights<T>(this ServiceError<T> @this, string message = null) where T : ServiceResponse
        {
            return ServiceError<T>.Create(@this, false, ErrorCodes.NoPpvRights, "no_ppv_rights", message);
        }

        public static class ErrorCodes
        {
            public const int ProgramIsNotPpv = 9800;

            public const int NoPpvRights = 9801;
        }
    }
}

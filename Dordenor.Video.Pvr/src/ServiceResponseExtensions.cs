/*
 * Builds typed PVR error responses. Each extension method on ServiceError<T> calls
 * ServiceError<T>.Create with the receiver, false, one constant from ErrorCodes, a fixed
 * snake_case key and the optional message, then returns the T that Create produces. Callers pick
 * an error by method, so the numeric code and the key travel together and cannot be mismatched at
 * the call site. Adding an error takes a new constant plus a method that pairs it with its key.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr;

public static class ServiceResponseExtensions
{
    /// <summary>
    /// The codes are public constants, so callers can compare a response's code against them. A
    /// const value is copied into the calling assembly at compile time, so changing a number means
    /// rebuilding those callers.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// The codes fall into bands: 9900 and 9901 for scheduling and channel errors, 9920 to 9922
        /// for quota, 9930 to 9936 for PVR lookup and enablement, and 9940 to 9945 for catch-up.
        /// The gaps, such as 9902 to 9919, are unassigned here.
        /// </summary>
        public const int ScheduleRecordingError = 9900;
        public const int ChannelUnpublishedError = 9901;
        public const int QuotaInsufficient = 9920;
        public const int QuotaInsufficientExtendPossible = 9921;
        public const int QuotaThresholdNotEnoughRelativeToRecordedPrograms = 9922;
        public const int PvrNotFoundByConnectorService = 9930;
        public const int LocalPvrRecordingsConflict = 9931;
        public const int NotFoundLocalPvrRecordingDevice = 9932;
        public const int NpvrNotEnabled = 9933;
        public const int SetQuotaNotEnabled = 9934;
        public const int CatchupNotEnabled = 9935;
        public const int LocalPvrNotEnabled = 9936;
        public const int NoCustomAttributesForChannel = 9940;
        public const int ChannelIsNotCatchupable = 9941;
        public const int ProgramNotContainsAssets = 9942;
        public const int AssetStartDateIsOutOfRangeCatchupBackDays = 9943;
        public const int CatchupAttributeInvalidValue = 9944;
        public const int CatchupNotAvailableYet = 9945;
    }

    /// <summary>
    /// The constraint admits only ServiceResponse types, such as those in Messages, so a service
    /// method can return the helper's result as its own response; message is optional and handed to
    /// Create as given.
    /// </summary>
    public static T ScheduleRecordingError<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.ScheduleRecordingError, "schedule_recording_error",
                                      message);
    }

    /// <summary>
    /// For example, called on a ServiceError&lt;ScheduleRecordingResponse&gt;, this returns a
    /// ScheduleRecordingResponse built from 9901 and channel_unpublished_error.
    /// </summary>
    public static T ChannelUnpublishedError<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.ChannelUnpublishedError, "channel_unpublished_error",
                                      message);
    }

    public static T QuotaInsufficient<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.QuotaInsufficient, "quota_insufficient", message);
    }

    /// <summary>
    /// Follows the same pattern with 9921. Each of the quota errors 9920 to 9922 has its own code,
    /// so a caller can branch on the exact value instead of parsing the key.
    /// </summary>
    public static T QuotaInsufficientExtendPossible<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.QuotaInsufficientExtendPossible,
                                      "quota_insufficient_extend_possible", message);
    }

    public static T QuotaThresholdNotEnoughRelativeToRecordedPrograms<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.QuotaThresholdNotEnoughRelativeToRecordedPrograms,
                                      "quota_threshold_not_enough_relative_to_recorded_programs", message);
    }

    public static T PvrNotFoundByConnectorService<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.PvrNotFoundByConnectorService,
                                      "pvr_not_found_by_connector_service", message);
    }

    public static T LocalPvrRecordingsConflict<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.LocalPvrRecordingsConflict, "local_pvr_recordings_conflict",
                                      message);
    }

    public static T NotFoundLocalPvrRecordingDevice<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.NotFoundLocalPvrRecordingDevice,
                                      "not_found_local_pvr_recording_device", message);
    }

    public static T NpvrNotEnabled<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.NpvrNotEnabled, "npvr_not_enabled", message);
    }

    /// <summary>
    /// The other keys are the method name in snake_case, but this one is localpvr_not_enabled
    /// rather than local_pvr_not_enabled; clients matching on keys need this exact spelling.
    /// </summary>
    public static T LocalPvrNotEnabled<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.LocalPvrNotEnabled, "localpvr_not_enabled", message);
    }

    /// <summary>
    /// This method comes after LocalPvrNotEnabled, although its code 9934 is lower than 9936. The
    /// methods are not in code order, so look values up in ErrorCodes.
    /// </summary>
    public static T SetQuotaNotEnabled<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.SetQuotaNotEnabled, "set_quota_not_enabled",
                                      message);
    }

    public static T CatchupNotEnabled<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.CatchupNotEnabled, "catchup_not_enabled",
                                      message);
    }

    /// <summary>
    /// The catch-up band starts here. Each catch-up helper repeats the same Create pattern with its
    /// own code, so a new catch-up error needs both a constant and a matching method.
    /// </summary>
    public static T NoCustomAttributesForChannel<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.NoCustomAttributesForChannel,
                                      "no_custom_attributes_for_channel", message);
    }

    public static T ChannelIsNotCatchupable<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.ChannelIsNotCatchupable,
                                      "channel_is_not_catchupable",
                                      message);
    }

    public static T ProgramNotContainsAssets<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.ProgramNotContainsAssets,
                                      "program_not_contains_assets",
                                      message);
    }

    public static T AssetStartDateIsOutOfRangeCatchupBackDays<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.AssetStartDateIsOutOfRangeCatchupBackDays,
                                      "asset_start_date_is_out_of_range_catchup_back_days",
                                      message);
    }

    public static T CatchupAttributeInvalidValue<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.CatchupAttributeInvalidValue,
                                      "catchup_attribute_invalid_value",
                                      message);
    }

    /// <summary>
    /// 9945 is the highest code in use. Reusing any existing value for a new error would make two
    /// errors indistinguishable to callers that compare codes.
    /// </summary>
    public static T CatchupNotAvailableYet<T>(this ServiceError<T> @this, string message = null)
        where T : ServiceResponse
    {
        return ServiceError<T>.Create(@this, false, ErrorCodes.CatchupNotAvailableYet,
                                      "catchup_not_available_yet",
                                      message);
    }
}

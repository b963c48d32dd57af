using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using PlaylistMediaContentResult = Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{

    /// <summary>
    /// Ip is a plain string, and no address format is checked here.
    /// </summary>
    public class GetProfileArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// Snapshot of the user's account, rights, lists and per-feature switches for the requested
    /// platform.
    /// </summary>
    public class GetProfileResponse : ServiceResponse
    {
        public string DisplayName { get; set; }

        public bool CanChangePassword { get; set; }

        public string Email { get; set; }
        public string Login { get; set; }
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TelephoneNumber { get; set; }
        public int MaxUserDeviceCount { get; set; }
        public int MaxNewDevicesInTimeWindowCount { get; set; }
        /// <summary>
        /// This window is in seconds, e.g. 86400 is one day.
        /// </summary>
        public int MaxNewDevicesInTimeWindowSeconds { get; set; }
        /// <summary>
        /// Nullable unlike the device limits, so an unset value stays distinct from zero.
        /// </summary>
        public int? UserPlaybackLimit { get; set; }
        public bool ShowSurveyNotification { get; set; }
        public bool ShowRateThisApp { get; set; }
        /// <summary>
        /// When read with Newtonsoft.Json, object values arrive as long, double, string, bool or
        /// JToken, not as their original CLR types.
        /// </summary>
        public Dictionary<string, object> Attributes { get; set; }
        /// <summary>
        /// Products the user has already bought.
        /// </summary>
        public List<UserRightResult> Products { get; set; }
        public List<UserContentRightResult> Contents { get; set; }

        /// <summary>
        /// Available Try&amp;Buy packages.
        /// </summary>
        public List<string> AvailableTryAndBuyProductCodenames { get; set; }
        /// <summary>
        /// Key is Playlist codename.
        /// </summary>
        public Dictionary<string, List<PlaylistMediaContentResult>> Playlists { get; set; }
        /// <summary>
        /// List of programs/videos/episodes which user has started playing.
        /// </summary>
        public List<ContinueResult> ContinueList { get; set; }
        /// <summary>
        /// Each entry carries per-channel flags and ranges, kept apart from the account-level
        /// switches below.
        /// </summary>
        public List<ChannelAvailabilityInfo> AvailableChannels { get; set; }

        public List<UserPpvResult> AvailablePpvs { get; set; }
        public bool ShowAgreementsPopup { get; set; }
        public List<UserAgreementResult> Agreements { get; set; }
        /// <summary>
        /// List of agreement codenames that user has not yet accepted after last login.
        /// </summary>
        public List<string> AgreementCodenamesAfterLogin { get; set; }
        public List<MessageResult> Messages { get; set; }
        public List<RegionResult> Regions { get; set; }
        /// <summary>
        /// A single RegionResult held apart from Regions. Nothing here ensures it also appears in
        /// that list.
        /// </summary>
        public RegionResult RegionOfResidence { get; set; }
        public Pdga Pdga { get; set; }

        /// <summary>
        /// Indicates whether user has access to LPVR manager
        /// for a specific platform
        /// </summary>
        public bool LpvrEnabled { get; set; }

        /// <summary>
        /// Indicates whether user has access to NPVR manager
        /// for a specific platform
        /// </summary>
        public bool NpvrEnabled { get; set; }
        public bool CatchupEnabled { get; set; }

        public bool IsLocalAccount { get; set; }
        public bool TimeshiftEnabled { get; set; }
        /// <summary>
        /// Each AgreementMissing flag is reported separately from the matching Enabled switch of
        /// the same feature.
        /// </summary>
        public bool TimeshiftAgreementMissing { get; set; }
        public bool NpvrAgreementMissing { get; set; }
        public bool LpvrAgreementMissing { get; set; }
        public bool CatchupAgreementMissing { get; set; }
        public bool IsDebugUser { get; set; }
        public SentryLevelLogging SentryLevel { get; set; }

        /// <summary>
        /// Is billing address missing.
        /// </summary>       
        public bool IsBillingAddressMissing { get; set; }

        /// <summary>
        /// Billing address.
        /// </summary>
        public BillingAddress BillingAddress { get; set; }
    }

    /// <summary>
    /// Both fields are plain strings with no format check here.
    /// </summary>
    public class BillingAddress
    {
        /// <summary>
        /// ISO 3166-1 alpha-2 billing country
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Billing postal code.
        /// </summary>        
        public string PostalCode { get; set; }
    }

    /// <summary>
    /// CatchupBackDays is a plain int, so zero cannot be told apart from unset, unlike the nullable
    /// From/To ranges.
    /// </summary>
    public class ChannelAvailabilityInfo
    {
        public int Id { get; set; }

        /// <summary>
        /// Indicates whether user can play this channel or not.
        /// 'CanPlay' is set to 'false' if user doesn't have access right to watch the channel
        /// or if the platform is not avaliable in user's region and block code is not set. (MCR-6324)
        /// </summary>
        public bool CanPlay { get; set; }

        /// <summary>
        /// Indicates whether a channel has LPVR.
        /// </summary>
        public bool TimeshiftEnabled { get; set; }

        /// <summary>
        /// Timeshift whole window buffer depth in seconds.
        /// This will be replaced by TimeShiftRules.
        /// </summary>
        public int? TimeshiftSeconds { get; set; }

        /// <summary>
        /// Indicates whether a channel has NPVR.
        /// </summary>
        public bool NpvrEnabled { get; set; }

        /// <summary>
        /// Restrict start of the NPVR range within the server time.
        /// Use if NpvrEnabled = true.
        /// </summary>
        public DateTimeOffset? NpvrFrom { get; set; }

        /// <summary>
        /// Restrict end of the NPVR range within the server time.
        /// Use if NpvrEnabled = true.
        /// </summary>        
        public DateTimeOffset? NpvrTo { get; set; }

        /// <summary>
        /// Indicates whether a channel has CatchUP (future EPG).
        /// </summary>
        public bool CatchupEnabled { get; set; }

        /// <summary>
        /// Restrict start of the CatchUP range within the server time.
        /// Use if CatchupEnabled = true.
        /// </summary>        
        public DateTimeOffset? CatchupFrom { get; set; }

        /// <summary>
        /// Restrict end of the CatchUP range within the server time.
        /// Use if CatchupEnabled = true.
        /// </summary>        
        public DateTimeOffset? CatchupTo { get; set; }
        /// <summary>
        /// The oldest possible timestamp for CatchUp with current time as the anchor
        /// </summary>
        public int CatchupBackDays { get; set; }

        /// <summary>
        /// Player features that are disabled for this platform.
        /// Null if not applicable.
        /// </summary>
        public DisabledPlayerFeatures? DisabledPlayerFeatures { get; set; }
        /// <summary>
        /// Duration of NPVR retention in seconds for user.
        /// </summary>
        public int? NpvrRetentionSeconds { get; set; }
    }
}

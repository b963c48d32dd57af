/*
 * Describes a user's profile as returned to the client: identity and contact data, an attribute
 * bag, product and content rights, playlists, a continue list, channel access, PPV entries,
 * agreements, messages and regions. Switches for timeshift, catchup, NPVR and LPVR sit beside
 * matching flags for missing agreements. Per-channel detail is kept in ChannelAvailabilityInfo
 * entries in AvailableChannels. Device and playback limits, debug and logging level, and the
 * rate-this-app and survey prompts complete it. The types hold data only, and nothing here keeps
 * an enabled flag consistent with its agreement flag.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Contracts.Enums;
using Dordenor.Belberel.User.Contracts.Messages;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Agreements.Messages;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.Epg.Messages;

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// Serves as the bound for TResult in AuthenticateResponse&lt;TResult&gt;, which accepts this
    /// type or any subclass that has a public parameterless constructor.
    /// </summary>
    public class GetProfileResponse : ServiceResponse
    {
        /// <summary>
        /// Values are typed as object, so readers have to check or cast the runtime type of each
        /// attribute.
        /// </summary>
        public Dictionary<string, object> Attributes { get; set; }
        public List<UserRightResult> Products { get; set; }
        public List<UserContentRightResult> Contents { get; set; }

        public List<string> AvailableTryAndBuyProductCodenames { get; set; }
        /// <summary>
        /// Keyed by string, with each key mapping to its own list of playlist media content
        /// results.
        /// </summary>
        public Dictionary<string, List<PlaylistMediaContentResult>> Playlists { get; set; }
        public List<ContinueResult> ContinueList { get; set; }
        public List<ChannelAvailabilityInfo> AvailableChannels { get; set; }
        public List<UserPpvResult> AvailablePpvs { get; set; }
        /// <summary>
        /// Set independently of the Agreements list; this class does not derive it from the
        /// agreement entries.
        /// </summary>
        public bool ShowAgreementsPopup { get; set; }
        public List<UserAgreementResult> Agreements { get; set; }
        public List<string> AgreementCodenamesAfterLogin { get; set; }
        public List<MessageResult> Messages { get; set; }
        public List<RegionResult> Regions { get; set; }
        public RegionResult RegionOfResidence { get; set; }
        public bool LpvrEnabled { get; set; }
        public bool NpvrEnabled { get; set; }
        public bool CatchupEnabled { get; set; }
        public bool IsLocalAccount { get; set; }

        public bool TimeshiftEnabled { get; set; }
        /// <summary>
        /// Each AgreementMissing flag is a separate member from its Enabled counterpart, so whoever
        /// builds the profile must set both.
        /// </summary>
        public bool TimeshiftAgreementMissing { get; set; }
        public bool NpvrAgreementMissing { get; set; }
        public bool LpvrAgreementMissing { get; set; }
        public bool CatchupAgreementMissing { get; set; }
        public bool IsDebugUser { get; set; }
        public SentryLevelLogging SentryLevel { get; set; }

        public bool CanChangePassword { get; set; }
        public string Email { get; set; }
        public string Login { get; set; }
        public int UserId { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TelephoneNumber { get; set; }
        /// <summary>
        /// These are plain integers with no range checks here, so zero and negative values pass
        /// through unchanged.
        /// </summary>
        public int MaxUserDeviceCount { get; set; }
        public int MaxNewDevicesInTimeWindowCount { get; set; }
        public int MaxNewDevicesInTimeWindowSeconds { get; set; }
        /// <summary>
        /// Jest limit na liczbę boksów, które mogą grać rekord w tym samym czasie
        /// </summary>
        public int? UserPlaybackLimit { get; set; }
        
        /// <summary>
        /// The survey flag has the same name as the only member of CheckSurveyNotificationResponse,
        /// but the two are set separately.
        /// </summary>
        public bool ShowSurveyNotification { get; set; }
        public bool ShowRateThisApp { get; set; }

        /// <summary>
        /// Nullable, so a profile can carry no last reaction at all. It uses the same enum that
        /// ChangeUserRateThisAppStateArgs sends.
        /// </summary>
        public UserRateThisAppState? LastRateThisAppReaction { get; set; }

    }

    /// <summary>
    /// One entry in AvailableChannels, identified by Id, that tells whether the channel plays and
    /// which timeshift, NPVR and catchup features it offers, with their windows.
    /// </summary>
    public class ChannelAvailabilityInfo
    {
        public int Id { get; set; }
        /// <summary>
        /// CanPlay is separate from the feature flags below, and each feature carries its own
        /// window or length fields.
        /// </summary>
        public bool CanPlay { get; set; }

        /// <summary>
        /// Mamy Timeshift
        /// </summary>
        public bool TimeshiftEnabled { get; set; }

        /// <summary>
        /// Ile sekund historii TV
        /// </summary>
        public int? TimeshiftSeconds { get; set; }

        /// <summary>
        /// Mamy Chmurę
        /// </summary>
        public bool NpvrEnabled { get; set; }

        /// <summary>
        /// Chmura od
        /// </summary>
        public DateTimeOffset? NpvrFrom { get; set; }
        
        /// <summary>
        /// Chmura do
        /// </summary>
        public DateTimeOffset? NpvrTo { get; set; }

        /// <summary>
        /// Mamy Archiwum
        /// </summary>
        public bool CatchupEnabled { get; set; }

        /// <summary>
        /// Archiwum od
        /// </summary>
        public DateTimeOffset? CatchupFrom { get; set; }

        /// <summary>
        /// Archiwum do
        /// </summary>
        public DateTimeOffset? CatchupTo { get; set; }

        /// <summary>
        /// Ile dni wstecz
        /// </summary>
        public int CatchupBackDays { get; set; }

        /// <summary>
        /// Flaga dostepnych wyłączonych lub wyłączonych funkcjonalności odtwarzania kanału.
        /// </summary>
        public DisabledPlayerFeatures? DisabledPlayerFeatures { get; set; }

        /// <summary>
        /// Nullable like TimeshiftSeconds, so a channel may carry no retention value.
        /// </summary>
        public int? NpvrRetentionSeconds { get; set; }
    }
}

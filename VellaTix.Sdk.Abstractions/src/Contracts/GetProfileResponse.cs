using System.Collections.Generic;
using Dordenor.Common;
using VellaTix.Contracts.Messages;
using Dordenor.Video.Agreements.Messages;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Video.Epg.Messages;
using Dordenor.Belberel.User.Contracts.Messages;
using Dordenor.IpRestriction.Contract.Messages;
using RegionResult = VellaTix.Sdk.Abstractions.Contracts.Messages.RegionResult;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    /// <summary>
    /// Lists and dictionaries may be null when the service leaves them out; check before iterating.
    /// </summary>
    public class GetProfileResponse : ServiceResponse
    {
        /// <summary>
        /// Gets the user attributes.
        /// </summary>
        /// <value>The user attributes.</value>
        public Dictionary<string, object> Attributes { get; set; }

        /// <summary>
        /// Gets the user product results.
        /// </summary>
        /// <value>The user product results.</value>
        public List<UserRightResult> Products { get; set; }

        /// <summary>
        /// Gets the user content rights results.
        /// </summary>
        /// <value>The user content rights results.</value>
        public List<UserContentRightResult> Contents { get; set; }

        /// <summary>
        /// Available codenames of try-and-buy products that could be acquired for the user.
        /// </summary>
        public List<string> AvailableTryAndBuyProductCodenames { get; set; }

        /// <summary>
        /// Platform defined playlists
        /// </summary>
        public Dictionary<string, List<PlaylistMediaContentResult>> Playlists { get; set; }

        /// <summary>
        /// Gets continue list of user 
        /// </summary>
        public List<ContinueResult> ContinueList { get; set; }

        /// <summary>
        /// Gets the channels
        /// </summary>
        public List<ChannelAvailabilityInfo> AvailableChannels { get; set; }

        /// <summary>
        /// Gets the available ppvs.
        /// </summary>
        /// <value>The available ppvs.</value>
        public List<UserPpvResult> AvailablePpvs { get; set; }

        /// <summary>
        /// Determines whether popup should be displayed to user
        /// </summary>
        public bool ShowAgreementsPopup { get; set; }

        /// <summary>
        /// Gets or sets the user agreements.
        /// </summary>
        /// <value>The user agreements.</value>
        public List<UserAgreementResult> Agreements { get; set; }

        /// <summary>
        /// Agreement codenames that needs to be accepted after each login, e.g. terms and conditions agreement.
        /// </summary>
        public List<string> AgreementCodenamesAfterLogin { get; set; }

        /// <summary>
        /// Gets the user messages.
        /// </summary>
        /// <value>The user messages.</value>
        public List<MessageResult> Messages { get; set; }

        /// <summary>
        /// Returns all available user regions.
        /// </summary>
        public List<RegionResult> Regions { get; set; }

        /// <summary>
        /// Returns user region of residence. Empty if user has no region of residence assigned.
        /// Or empty when region restriction is disabled on the account.
        /// </summary>
        public RegionResult RegionOfResidence { get; set; }

        /// <summary>
        /// These feature flags report whether each service is on; the AgreementMissing flags below
        /// tell whether the user still has to accept terms for one.
        /// </summary>
        public bool LpvrEnabled { get; set; }

        public bool NpvrEnabled { get; set; }

        public bool CatchupEnabled { get; set; }

        public bool IsLocalAccount { get; set; }

        public bool TimeshiftEnabled { get; set; }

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

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string TelephoneNumber { get; set; }

        /// <summary>
        /// These are limits on devices; the seconds value is the window length for the new-device
        /// count, so 3 and 86400 allow three new devices per day.
        /// </summary>
        public int MaxUserDeviceCount { get; set; }

        public int MaxNewDevicesInTimeWindowCount { get; set; }

        public int MaxNewDevicesInTimeWindowSeconds { get; set; }

        /// <summary>
        /// Null means no playback limit was sent.
        /// </summary>
        public int? UserPlaybackLimit { get; set; }
        
        public bool ShowSurveyNotification { get; set; }
    }
}

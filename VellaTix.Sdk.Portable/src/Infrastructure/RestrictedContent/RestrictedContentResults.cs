/*
 * Models each combination of the three asset restrictions as its own subclass, which fixes the
 * enum value and the three flags together in its constructor. The base class derives the dialog's
 * resource keys from the enum value, and subclasses may override those keys because they are
 * virtual. The eight subclasses cover all eight on/off combinations of the flags exactly once.
 */
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;

namespace VellaTix.Sdk.Portable.Infrastructure.RestrictedContent
{
    /// <summary>
    /// One combination of the three restrictions on an asset (adult content, parental control,
    /// locked channel), with the texts of the dialog it shows.
    /// </summary>
    public abstract class RestrictedContentResultBase : IRestrictedContent
    {
        /// <summary>
        /// The flags are stored as given and are not checked against the enum. Each subclass passes
        /// a matching set, and a new subclass must do the same.
        /// </summary>
        protected RestrictedContentResultBase(RestrictedContentResultEnum result, bool isAdultContent, bool isParentalControlEnabled, bool isChannelLocked)
        {
            RestrictedContentResult = result;
            IsAdultContent = isAdultContent;
            IsParentalControlEnabled = isParentalControlEnabled;
            IsChannelLocked = isChannelLocked;
        }

        public RestrictedContentResultEnum RestrictedContentResult { get; }
        public bool IsAdultContent { get; }
        public bool IsChannelLocked { get; }
        public bool IsParentalControlEnabled { get; }

        /// <summary>
        /// The enum name is appended to the key: IsAdultIsChannelLocked gives
        /// sdk.restrictedContentIsAdultIsChannelLocked, so renaming an enum member changes the key.
        /// </summary>
        public virtual string MessageKey => $"sdk.restrictedContent{RestrictedContentResult}";
        /// <summary>
        /// Only ContentAvailable gets sdk.ok; every restricted combination asks for a PIN.
        /// </summary>
        public virtual string OkButtonKey => RestrictedContentResult == RestrictedContentResultEnum.ContentAvailable ? "sdk.ok" : "sdk.enterPin";
        public virtual string CancelButtonKey => "sdk.cancel";
    }

    public class ContentAvailableResult : RestrictedContentResultBase
    {
        /// <summary>
        /// All flags false, the only result where nothing is restricted.
        /// </summary>
        public ContentAvailableResult() : base(RestrictedContentResultEnum.ContentAvailable, false, false, false) { }
    }

    public class IsAdultIsParentalControlIsChannelLockedResult : RestrictedContentResultBase
    {
        public IsAdultIsParentalControlIsChannelLockedResult() : base(RestrictedContentResultEnum.IsAdultIsParentalControlIsChannelLocked, true, true, true) { }
    }

    public class IsAdultIsChannelLockedResult : RestrictedContentResultBase
    {
        public IsAdultIsChannelLockedResult() : base(RestrictedContentResultEnum.IsAdultIsChannelLocked, true, false, true) { }
    }

    public class IsAdultIsParentalControlResult : RestrictedContentResultBase
    {
        public IsAdultIsParentalControlResult() : base(RestrictedContentResultEnum.IsAdultIsParentalControl, true, true, false) { }
    }

    public class IsAdultResult : RestrictedContentResultBase
    {
        public IsAdultResult() : base(RestrictedContentResultEnum.IsAdult, true, false, false) { }
    }

    public class IsParentalControlIsChannelLockedResult : RestrictedContentResultBase
    {
        public IsParentalControlIsChannelLockedResult() : base(RestrictedContentResultEnum.IsParentalControlIsChannelLocked, false, true, true) { }
    }

    public class IsChannelLockedResult : RestrictedContentResultBase
    {
        public IsChannelLockedResult() : base(RestrictedContentResultEnum.IsChannelLocked, false, false, true) { }
    }

    public class IsParentalControlResult : RestrictedContentResultBase
    {
        public IsParentalControlResult() : base(RestrictedContentResultEnum.IsParentalControl, false, true, false) { }
    }
}

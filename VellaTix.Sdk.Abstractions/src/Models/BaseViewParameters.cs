/*
 * Carries a view key, a navigation type and an icon character, with helpers that copy an instance
 * or pick out derived parameter types.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public class BaseViewParameters
    {
        public BaseViewParameters() { }

        public BaseViewParameters(string viewKey)
        {
            ViewKey = viewKey;
        }

        public BaseViewParameters(string viewKey, ViewNavigationType viewNavigationType) : this(viewKey)
        {
            ViewNavigationType = viewNavigationType;
        }

        public char IconCode { get; set; }

        public string ViewKey { get; set; }

        public ViewNavigationType ViewNavigationType { get; set; }

        public virtual BaseViewParameters ShallowCopy() =>
            MemberwiseClone() as BaseViewParameters;

        /// <summary>
        /// Returns this only when the runtime type is a subclass; a plain BaseViewParameters
        /// instance yields null.
        /// </summary>
        public virtual BaseViewParameters AsCustomParameters() =>
            GetType().IsSubclassOf(typeof(BaseViewParameters)) ? this : null;
    }
}

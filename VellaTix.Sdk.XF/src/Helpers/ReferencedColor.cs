/*
 * A color name plus an alpha factor that starts at 1, resolved by ColorsDictionary.ToDictionary.
 */
namespace VellaTix.Sdk.XF.Helpers
{
    public class ReferencedColor
    {
        public double Alpha { get; private set; } = 1;
        public string ColorName { get; private set; }

        /// <summary>
        /// Sets Alpha to the given value, so a second call replaces the first, and returns this
        /// same instance for chaining.
        /// </summary>
        public ReferencedColor MultiplyAlpha(double alpha)
        {
            Alpha = alpha;
            return this;
        }

        public static ReferencedColor FromBase(string colorName)
        {
            return new ReferencedColor {ColorName = colorName};
        }
    }
}

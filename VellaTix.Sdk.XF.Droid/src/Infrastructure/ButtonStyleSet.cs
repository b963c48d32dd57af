/*
 * Pairs a button's background drawable resource id with its text color resource id.
 */
namespace VellaTix.Sdk.XF.Droid.Infrastructure
{
    public class ButtonStyleSet
    {
        public int BackgroundResource { get; set; }
        public int TextColorResource { get; set; }
    }
}

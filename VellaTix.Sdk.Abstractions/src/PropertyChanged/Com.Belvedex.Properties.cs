/*
 * Declares an empty, internal marker attribute in the PropertyChanged namespace; it has an effect
 * only where code looks for it.
 */
namespace PropertyChanged
{
    internal sealed class DoNotNotifyAttribute : System.Attribute
    {
        public DoNotNotifyAttribute()
        {
        }
    }
}

/*
 * Routes to the platform effect registered as "VellaTix.Sdk.XF.LabelUnderlineEffect" and carries
 * no settings.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Effects
{
    public class LabelUnderlineEffect : RoutingEffect
    {
        public LabelUnderlineEffect() : base("VellaTix.Sdk.XF.LabelUnderlineEffect")
        {
        }
    }
}

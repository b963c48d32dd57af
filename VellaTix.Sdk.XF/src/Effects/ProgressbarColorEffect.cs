/*
 * Progress bar effect, routed by its id to a platform effect, that carries red, green and blue
 * components and a vertical scale factor.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Effects
{
    public class ProgressbarColorEffect : RoutingEffect
    {
        public int Red { get; set; }

        public int Green { get; set; }

        public int Blue { get; set; }

        public float ScaleY { get; set; }

        public ProgressbarColorEffect() : base("VellaTix.Sdk.XF.ProgressbarColorEffect")
        {
        }
    }
}

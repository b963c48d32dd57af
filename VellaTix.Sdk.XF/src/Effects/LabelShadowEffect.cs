/*
 * Cross-platform label shadow effect whose properties hold the shadow's radius, color and X/Y
 * offset, routed by the id below.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Effects
{
    public class LabelShadowEffect : RoutingEffect
    {
        public float Radius { set; get; }
        public Color Color { set; get; }
        public float DistanceX { set; get; }
        public float DistanceY { set; get; }
        
        public LabelShadowEffect() : base("VellaTix.Sdk.XF.LabelShadowEffect")
        {
        }
    }
}

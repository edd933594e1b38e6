/*
 * Gives a native label view a thin black shadow while the shared ShadowEffect is attached. On
 * attach it sets the layer's colour, a 1,1 offset, full opacity and radius 1, and it logs any
 * failure. On detach it sets only the opacity to 0, so the shadow vanishes but its other settings
 * stay on the layer.
 */
using CoreGraphics;
using System;
using System.Linq;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

// calsato.ShadowEffect (the shared RoutingEffect) resolves to this effect.
[assembly: ResolutionGroupName("calsato")]
[assembly: ExportEffect(typeof(calsato.iOS.LabelShadowEffect), "ShadowEffect")]
namespace calsato.iOS
{
    public class LabelShadowEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                // Any RoutingEffect on the element is enough to trigger the shadow, not only this
                // one.
                var effect = Element.Effects.FirstOrDefault(e => e is RoutingEffect);
                if (effect is not null && Control is not null)
                {
                    Control.Layer.ShadowColor = UIColor.Black.CGColor;
                    Control.Layer.ShadowOffset = new CGSize(1, 1);
                    Control.Layer.ShadowOpacity = 1.0f;
                    Control.Layer.ShadowRadius = 1;
                }
            }
            catch (Exception ex)
            {
                this.Log().Error("(!) {0}.OnAttached exception= {1}", this.GetType().FullName, ex);
            }
        }

        protected override void OnDetached()
        {
            if (Control is not null)
                Control.Layer.ShadowOpacity = 0;
        }
    }
}

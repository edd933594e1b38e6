/*
 * Registered for WrappedButton. OnElementChanged only calls base, so the button renders exactly as
 * the standard ButtonRenderer draws it.
 */
using calsato.Controls;
using calsato.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly:ExportRenderer(typeof(calsato.Controls.WrappedButton), typeof(WrappedButtonRenderer))]
namespace calsato.iOS.Renderers
{
    public class WrappedButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
        }
    }
}

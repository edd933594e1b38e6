/*
 * Gives the native label of an ExtendedHtmlLabel a line spacing of 1.5. The spacing is applied
 * when the renderer first gets an element and again each time the label's Text changes.
 */
using Foundation;
using System;
using System.ComponentModel;
using calsato.Controls;
using UIKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using WebKit;
using System.Collections.Concurrent;
using calsato.DS;
using System.Runtime.CompilerServices;
using Device = Xamarin.Forms.Device;
using Label = Xamarin.Forms.Label;

[assembly: ExportRenderer(typeof(ExtendedHtmlLabel), typeof(calsato.iOS.Renderers.ExtendedHtmlLabelRenderer))]
namespace calsato.iOS.Renderers
{
    public class ExtendedHtmlLabelRenderer : LabelRenderer
    {
        private static readonly float LineSpacingHeight = 1.5f;

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // OldElement is null only on the first attach, so only then is the spacing set here.
            if (e.OldElement is null)
            {
                Control?.SetLineSpacing(LineSpacingHeight, 1.0f);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The spacing is applied again after base has handled the new text, so each new text
            // gets it too.
            if (e.PropertyName.Equals(Label.TextProperty.PropertyName))
            {
                Control?.SetLineSpacing(LineSpacingHeight, 1.0f);
            }
        }
    }
}

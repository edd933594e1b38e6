using Foundation;
using MapKit;
using System;
using calsato.Controls;
using calsato.iOS.DS;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.iOS;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(CalsatoShell), typeof(CalsatoShellRenderer))]
namespace calsato.iOS.Renderers
{
    public class CalsatoShellRenderer: ShellRenderer
    {
        private string TAG => this.GetType().FullName;

        /// <summary>
        /// Registers the custom map renderer unless a MapRenderer is already registered for Map.
        /// </summary>
        public CalsatoShellRenderer() : base()
        {
            this.Log().Debug("(+) {0}.Constructor", this.GetType().FullName);

            // MapPins
            // -----------------------------------------------------------------
            try
            {
                // The cast throws when the handler is not an IVisualElementRenderer; the catch
                // below only logs it.
                var renderer = (IVisualElementRenderer)Registrar.Registered.GetHandler(typeof(Map));
                if (renderer is null || renderer is not MapRenderer)
                {
                    // CalsatoPin and Map share the renderer so custom pins go through
                    // CalsatoMapRenderer.
                    Registrar.RegisterRenderer(typeof(CalsatoPin), typeof(CalsatoMapRenderer));
                    Registrar.RegisterRenderer(typeof(Map), typeof(CalsatoMapRenderer));
                }
            }
            catch (Exception ex)
            {
                this.Log().Error("(!) {0}.Constructor exception= {1}", this.GetType().FullName, ex);
            }
        }
    }
}

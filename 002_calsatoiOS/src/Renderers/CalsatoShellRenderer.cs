/*
 * Renders the app's HomeShell. Its constructor makes sure Map and CalsatoPin go through
 * CalsatoMapRenderer. Styling of the shell's tab bar is handed to CalsatoTabbarAppearance.
 */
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

[assembly: ExportRenderer(typeof(calsato.Views.HomeShell), typeof(CalsatoShellRenderer))]
namespace calsato.iOS.Renderers
{
    public class CalsatoShellRenderer: ShellRenderer
    {
        private string TAG => this.GetType().FullName;

        public CalsatoShellRenderer() : base()
        {
            this.Log().Debug("(+) {0}.Constructor", this.GetType().FullName);

            // MapPins
            // -----------------------------------------------------------------
            try
            {
                // Null when no renderer is registered for Map.
                var renderer = Xamarin.Forms.Internals.Registrar.Registered.GetHandler<IVisualElementRenderer>(typeof(Map));
                // The registration runs only when the handler for Map is missing or is not a
                // MapRenderer, so an existing map renderer is kept. This check runs again each
                // time a shell renderer is constructed, and a registrar failure is logged instead
                // of stopping the shell.
                if (renderer is null || renderer is not MapRenderer)
                {
                    // CalsatoPin and Map share the renderer so custom pins go through
                    // CalsatoMapRenderer.
                    Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(CalsatoPin), typeof(CalsatoMapRenderer));
                    Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(Map), typeof(CalsatoMapRenderer));
                }
            }
            catch (Exception ex)
            {
                this.Log().Error("(!) {0}.Constructor exception= {1}", this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// The tab titles take the app's font through CalsatoTabbarAppearance.
        /// </summary>
        protected override IShellTabBarAppearanceTracker CreateTabBarAppearanceTracker()
        {
            // A new tracker is made per call, so each tab bar keeps its own cached defaults.
            return new CalsatoTabbarAppearance();
        }
    }
}

/*
 * Adds PDF links to map pins on top of the stock Forms map renderer. After base has built the
 * MKMapView, the renderer listens to its region, selection and accessory-tap events. Selecting a
 * pin whose title holds a pdf/ViewPDF.aspx address adds a detail-disclosure button to its callout
 * and records that button in calloutAccessoryView. A later tap on that same button opens a modal
 * DisplayPdf page for the title address. Selection must therefore come before a tap for the tap to
 * be acted on.
 */
using CoreGraphics;
using Foundation;
using MapKit;
using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Controls;
using calsato.Data.ViewModel;
using calsato.DS;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Maps.iOS;
using Xamarin.Forms.Platform.iOS;

//
// https://github.com/xamarin/Xamarin.Forms/blob/main/Xamarin.Forms.Maps.iOS/MapRenderer.cs
//
[assembly: ExportRenderer(typeof(CalsatoMap), typeof(CalsatoMapRenderer))]
namespace calsato.iOS.Renderers
{
    public class CalsatoMapRenderer : MapRenderer
    {
        /// <summary>
        /// The accessory of the PDF pin selected most recently. A tap is acted on only when its
        /// control is this same view, so selecting another PDF pin changes which button works.
        /// </summary>
        private UIView calloutAccessoryView;
        private List<CalsatoPin> calsatoPins;
        private UITapGestureRecognizer tapGesture;

        private string TAG => GetType().FullName;

        /// <summary>
        /// The native map view under the Forms map.
        /// </summary>
        private MKMapView NativeMap => Control as MKMapView;

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            // base must run first because it creates the MKMapView, which NativeMap reads from
            // Control.
            base.OnElementChanged(e);

            // The native events are subscribed only when a new element arrives.
            if (e.NewElement is not null)
            {
                NativeMap.RegionChanged += NativeMap_RegionChanged;
                NativeMap.DidSelectAnnotationView += NativeMap_DidSelectAnnotationView;
                NativeMap.DidDeselectAnnotationView += NativeMap_DidDeselectAnnotationView;
                NativeMap.CalloutAccessoryControlTapped += OnCalloutAccessoryControlTapped;
            }
        }

        /// <summary>
        /// Builds a detail-disclosure button and attaches it to the right of the selected
        /// annotation's callout; MapKit reports taps on it through CalloutAccessoryControlTapped.
        /// </summary>
        private void ConfigureDetailView(MKAnnotationView annotationView)
        {
            this.Log().Debug("(+) {0}.ConfigureDetailView", this.GetType().FullName);
            calloutAccessoryView = UIButton.FromType(UIButtonType.DetailDisclosure);

            annotationView.RightCalloutAccessoryView = calloutAccessoryView;

            async void actionLog()
            {
                // Only logs. It reads the pin title again and writes a debug line for PDF
                // addresses, with 0 as the size.
                var pdfUrl = ((annotationView.Annotation as MKPointAnnotation)?.Title);

                if (pdfUrl is not null && pdfUrl.Contains(@"pdf/ViewPDF.aspx"))
                {
                    this.Log().Debug("{0} OnAfterTouchUpInside {1}: Size {2}", this.GetType().FullName, pdfUrl, 0);
                }
            }
            actionLog();
        }

        private void OnCalloutAccessoryControlTapped(object sender, MKMapViewAccessoryTappedEventArgs e)
        {
            this.Log().Debug("(+) {0}.OnCalloutAccessoryControlTapped", this.GetType().FullName);
            if (e.Control is not null
                && e.Control.Equals(calloutAccessoryView))
            {
                // The annotation's title is used as the PDF address. Non-point annotations give
                // null, and then nothing opens.
                var pdfUrl = (e.View?.Annotation is MKPointAnnotation)
                        ? ((MKPointAnnotation)e.View.Annotation).Title : null;

                if (pdfUrl is not null)
                {
                    // Each tap pushes a new page with a new view model on top of the app's main
                    // page.
                    App.Current.MainPage.Navigation.PushModalAsync(new Views.Downloads.DisplayPdf() { BindingContext = new DisplayPdfVM() { Uri = pdfUrl } });
                }
            }
        }

        /// <summary>
        /// Pins get a callout; PDF pins are set up once and then reuse their accessory, which
        /// becomes the current one.
        /// </summary>
        private void NativeMap_DidSelectAnnotationView(object sender, MKAnnotationViewEventArgs e)
        {
            this.Log().Debug("(+) {0}.NativeMap_DidSelectAnnotationView", this.GetType().FullName);

            if (e.View is not null)
            {
                // Every selected annotation view may show a callout, whether or not it links a
                // PDF.
                e.View.CanShowCallout = true;
                var pdfUrl = ((e.View.Annotation as MKPointAnnotation)?.Title);

                if (pdfUrl is not null && pdfUrl.Contains("pdf/ViewPDF.aspx"))
                {
                    // Example: select pin A, then pin B, then A again. A's button is built only
                    // once, and after the last selection only A's button opens a PDF.
                    if (e.View.RightCalloutAccessoryView is null)
                    {
                        this.Log().Debug("{0}.NativeMap_DidSelectAnnotationView . pdfUrl= {1}", this.GetType().FullName, pdfUrl);
                        ConfigureDetailView(e.View);
                    }
                    calloutAccessoryView = e.View.RightCalloutAccessoryView;
                }
            }
        }

        private void NativeMap_RegionChanged(object sender, MKMapViewChangeEventArgs e)
        {
            // Trace output only, reading the region centre as the map moves.
            this.Log().Trace("(+) {0}.NativeMap_RegionChanged # Center= {1}, {2}", this.GetType().FullName, NativeMap.Region.Center.Latitude, NativeMap.Region.Center.Longitude);
        }

        private void NativeMap_DidDeselectAnnotationView(object sender, MKAnnotationViewEventArgs e)
        {
            this.Log().Debug("(+) {0}.NativeMap_DidDeselectAnnotationView", this.GetType().FullName);

            if (e.View is not null)
            {
                // Deselection only logs, and the accessory stays on the view for its next
                // selection.
                var pdfUrl = (e.View.Annotation as MKPointAnnotation)?.Title;

                if (pdfUrl is not null && pdfUrl.Contains("pdf/ViewPDF.aspx"))
                {
                    this.Log().Debug("{0}.NativeMap_DidDeselectAnnotationView pdf/ViewPDF: {1}", this.GetType().FullName, pdfUrl);
                }
            }
        }
    }
}

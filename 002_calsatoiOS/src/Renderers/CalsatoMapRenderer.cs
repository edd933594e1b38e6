using CoreGraphics;
using Foundation;
using MapKit;
using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Controls;
using calsato.DS;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Maps.iOS;

//
// https://github.com/xamarin/Xamarin.Forms/blob/main/Xamarin.Forms.Maps.iOS/MapRenderer.cs
//
[assembly: ExportRenderer(typeof(Xamarin.Forms.View), typeof(CalsatoMapRenderer))]
namespace calsato.iOS.Renderers
{
    /// <summary>
    /// Adds a tappable accessory to map pins whose title contains a PDF viewer path, opening a
    /// popup.
    /// </summary>
    public class CalsatoMapRenderer : MapRenderer
    {
        private UIView calsatoPinView;
        private List<CalsatoPin> calsatoPins;
        private UITapGestureRecognizer tapGesture;

        private string TAG => GetType().FullName;

        /// <summary>
        /// Subscribed whenever a new element arrives and never unsubscribed, so a reused renderer
        /// gets duplicate handlers.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is not null)
            {
                NativeMap.RegionChanged += NativeMap_RegionChanged;
                NativeMap.DidSelectAnnotationView += NativeMap_DidSelectAnnotationView;
                NativeMap.DidDeselectAnnotationView += NativeMap_DidDeselectAnnotationView;
            }
        }

        /// <summary>
        /// Builds a 15-point-wide accessory view and attaches it to the selected annotation's
        /// callout.
        /// </summary>
        private void ConfigureDetailView(MKAnnotationView annotationView)
        {
            this.Log().Debug("(+) {0}.ConfigureDetailView", this.GetType().FullName);
            var width = 15;
            // Only one accessory view is kept; configuring another pin replaces the reference held
            // here.
            calsatoPinView = new UIView()
            {
                BackgroundColor = UIColor.Red,
                Frame = new CGRect(x: 0, y: 0, width: width, height: 0),
                Alpha = 0.1f,
            };

            annotationView.DetailCalloutAccessoryView = calsatoPinView;
            // Added on every configuration, so the tap handler can run once per configured pin.
            NativeMap.CalloutAccessoryControlTapped += OnCalloutAccessoryControlTapped;

            // Places the accessory centred at the top of the map; for a 375-point-wide map, x is
            // (375 - 15) / 2 = 180.
            async void actionLog()
            {
                var imageUrl = ((annotationView.Annotation as MKPointAnnotation)?.Title);

                if (imageUrl is not null && imageUrl.Contains(@"pdf/ViewPDF.aspx"))
                {
                    this.Log().Debug("{0} OnAfterTouchUpInside {1}: Size {2}", this.GetType().FullName, imageUrl, 0);

                    NativeMap.AddSubview(calsatoPinView);
                    calsatoPinView.Frame = new CGRect(x: (NativeMap.Frame.Width - width) / 2, y: 0, width: width, height: 0);
                }
            }
            actionLog();
        }

        /// <summary>
        /// Only taps on the current accessory view open the popup, which is given the pin title.
        /// </summary>
        private void OnCalloutAccessoryControlTapped(object sender, MKMapViewAccessoryTappedEventArgs e)
        {
            this.Log().Debug("(+) {0}.OnCalloutAccessoryControlTapped", this.GetType().FullName);
            if (e.Control is not null
                && e.Control.Equals(calsatoPinView))
            {
                var imageUrl = (e.View?.Annotation is MKPointAnnotation)
                        ? ((MKPointAnnotation)e.View.Annotation).Title : null;

                if (imageUrl is not null)
                {
                    // The push task is not awaited, so navigation failures are not observed.
                    App.Current.MainPage.Navigation.PushModalAsync(new CalsatoPopup(imageUrl));
                }
            }
        }

        /// <summary>
        /// Pins get a callout; PDF pins are set up once and then reuse their accessory.
        /// </summary>
        private void NativeMap_DidSelectAnnotationView(object sender, MKAnnotationViewEventArgs e)
        {
            this.Log().Debug("(+) {0}.NativeMap_DidSelectAnnotationView", this.GetType().FullName);

            if (e.View is not null)
            {
                e.View.CanShowCallout = true;
                var imageUrl = ((e.View.Annotation as MKPointAnnotation)?.Title);

                if (imageUrl is not null && imageUrl.Contains("pdf/ViewPDF.aspx"))
                {
                    if (e.View.DetailCalloutAccessoryView is null)
                    {
                        this.Log().Debug("{0}.NativeMap_DidSelectAnnotationView . imageUrl= {1}", this.GetType().FullName, imageUrl);
                        ConfigureDetailView(e.View);
                    }
                    // Adds the shared view to the map on each selection of a PDF pin.
                    NativeMap.AddSubview(calsatoPinView);
                }
            }
        }

        private void NativeMap_DidDeselectAnnotationView(object sender, MKAnnotationViewEventArgs e)
        {
            this.Log().Debug("(+) {0}.NativeMap_DidDeselectAnnotationView", this.GetType().FullName);

            if (e.View is not null)
            {
                var imageUrl = (e.View.Annotation as MKPointAnnotation)?.Title;

                if (imageUrl is not null && imageUrl.Contains("pdf/ViewPDF.aspx"))
                {
                    this.Log().Debug("{0}.NativeMap_DidDeselectAnnotationView pdf/ViewPDF: {1}", this.GetType().FullName, imageUrl);
                    // Zero-sizes the view before detaching it.
                    var frame = new CGRect(0, 0, 0, 0);
                    if (calsatoPinView is not null)
                        calsatoPinView.Frame = frame;
                    NativeMap.BringSubviewToFront(calsatoPinView);
                    calsatoPinView?.RemoveFromSuperview();
                }
            }
        }
    }
}
